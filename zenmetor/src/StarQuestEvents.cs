/*
 * Registers the game's quest event handlers with StarQuestEventHandler at first start-up, each
 * under the event name the quest, chat and guide data use (the handler's name in snake case), so
 * that QuestEvent can run them.
 */
using pellaNo;
using pellaNo.Manager;

public static class StarQuestEvents
{
    public static void RegisterQuestEvents()
    {
        StarQuestEventHandler.RegisterQuestEvent("show_tweeter", StarHudTweeter.showTweeter);
        StarQuestEventHandler.RegisterQuestEvent("date_string", StarEvergreenManager.dateString);
        StarQuestEventHandler.RegisterQuestEvent("cancel_date", StarEvergreenManager.cancelDate);
        StarQuestEventHandler.RegisterQuestEvent("start_evergreen_social_audition", StarEvergreenManager.startEvergreenSocialAudition);
        StarQuestEventHandler.RegisterQuestEvent("create_evergreen_social_todo", StarEvergreenManager.createEvergreenSocialTodo);
        StarQuestEventHandler.RegisterQuestEvent("reset_evergreen_social_timer", StarEvergreenManager.resetEvergreenSocialTimer);
        StarQuestEventHandler.RegisterQuestEvent("create_evergreen_pro_project", StarEvergreenManager.createEvergreenProProject);
        StarQuestEventHandler.RegisterQuestEvent("create_evergreen_pro_todo", StarEvergreenManager.createEvergreenProTodo);
        StarQuestEventHandler.RegisterQuestEvent("start_evergreen_pro_audition", StarEvergreenManager.startEvergreenProAudition);
        StarQuestEventHandler.RegisterQuestEvent("start_evergreen_record_audition", StarEvergreenManager.startEvergreenRecordAudition);
        StarQuestEventHandler.RegisterQuestEvent("play_rank_e_animation", StarLevelUpDialog.playRankEAnimation);
        StarQuestEventHandler.RegisterQuestEvent("play_animation", StarSpineComponent.playAnimation);
        StarQuestEventHandler.RegisterQuestEvent("redress_event", StarPlayerInfo.redressEvent);
        StarQuestEventHandler.RegisterQuestEvent("gift_clothing", StarPlayerInfo.giftClothing);
        StarQuestEventHandler.RegisterQuestEvent("gift_color", StarPlayerInfo.giftColor);
        StarQuestEventHandler.RegisterQuestEvent("make_clothing_available", StarPlayerInfo.makeClothingAvailable);
        StarQuestEventHandler.RegisterQuestEvent("make_color_available", StarPlayerInfo.makeColorAvailable);
        StarQuestEventHandler.RegisterQuestEvent("set_home_location", StarPlayerInfo.setHomeLocation);
        StarQuestEventHandler.RegisterQuestEvent("song_loop_start", StarPlayerInfo.songLoopStart);
        StarQuestEventHandler.RegisterQuestEvent("song_recording_start", StarPlayerInfo.songRecordingStart);
        StarQuestEventHandler.RegisterQuestEvent("song_promo_start", StarPlayerInfo.songPromoStart);
        StarQuestEventHandler.RegisterQuestEvent("song_loop_finish", StarPlayerInfo.songLoopFinish);
        StarQuestEventHandler.RegisterQuestEvent("advance_procedural_promo", StarPlayerInfo.advanceProceduralPromo);
        StarQuestEventHandler.RegisterQuestEvent("song_loop_chat_vars", StarPlayerInfo.songLoopChatVars);
        StarQuestEventHandler.RegisterQuestEvent("song_review_popup", StarPlayerInfo.songReviewPopup);
        StarQuestEventHandler.RegisterQuestEvent("load_scene", StarGameManager.loadScene);
        StarQuestEventHandler.RegisterQuestEvent("scene_wo_project", StarGameManager.sceneWOproject);
        StarQuestEventHandler.RegisterQuestEvent("reload_scene", StarGameManager.reloadScene);
        StarQuestEventHandler.RegisterQuestEvent("reload_scene_wo_project", StarGameManager.reloadSceneWOProject);
        StarQuestEventHandler.RegisterQuestEvent("refresh_entrances", StarGameManager.refreshEntrances);
        StarQuestEventHandler.RegisterQuestEvent("open_store", StarGameManager.openStore);
        StarQuestEventHandler.RegisterQuestEvent("quest_start", StarAnalyticsEvents.questStart);
        StarQuestEventHandler.RegisterQuestEvent("quest_finish", StarAnalyticsEvents.questFinish);
        StarQuestEventHandler.RegisterQuestEvent("tutorial_step", StarAnalyticsEvents.tutorialStep);
        StarQuestEventHandler.RegisterQuestEvent("refresh_chats", StarChatUIManager.refreshChats);
        StarQuestEventHandler.RegisterQuestEvent("enable_tip", StarTipBar.enableTip);
        StarQuestEventHandler.RegisterQuestEvent("disable_tip", StarTipBar.disableTip);
        StarQuestEventHandler.RegisterQuestEvent("give_reward", StarRewardManager.giveReward);
        StarQuestEventHandler.RegisterQuestEvent("clear_point_to_queue", StarFTUEGuide.clearPointToQueue);
        StarQuestEventHandler.RegisterQuestEvent("scroll_to", StarFTUEGuide.scrollTo);
        StarQuestEventHandler.RegisterQuestEvent("stop_scrolling", StarFTUEGuide.stopScrolling);
        StarQuestEventHandler.RegisterQuestEvent("point_to", StarFTUEGuide.pointTo);
        StarQuestEventHandler.RegisterQuestEvent("enable_next_hud", StarFTUEGuide.enableNextHud);
        StarQuestEventHandler.RegisterQuestEvent("enter_name", StarNameEntry.enterName);
        StarQuestEventHandler.RegisterQuestEvent("popup_dialog", StarDialogManager.popupDialog);
        StarQuestEventHandler.RegisterQuestEvent("app_review_dialog", StarDialogManager.appReviewDialog);
        StarQuestEventHandler.RegisterQuestEvent("refresh_travel_window", StarTravelWindow.refreshTravelWindow);
        StarQuestEventHandler.RegisterQuestEvent("play_sfx", StarSFXManager.playSfx);
        StarQuestEventHandler.RegisterQuestEvent("finish_task", QuestDataManager.finishTask);
        StarQuestEventHandler.RegisterQuestEvent("finish_timer", QuestDataManager.finishTimer);
        StarQuestEventHandler.RegisterQuestEvent("TODO", QuestDataManager.TODOEvent);
        StarQuestEventHandler.RegisterQuestEvent("set_talked_to", ProjectManager.setTalkedTo);
        StarQuestEventHandler.RegisterQuestEvent("start_project", ProjectManager.startProject);
        StarQuestEventHandler.RegisterQuestEvent("start_audition", ProjectManager.startAudition);
        StarQuestEventHandler.RegisterQuestEvent("start_procedural_promo_audition", ProjectManager.startProceduralPromoAudition);
        StarQuestEventHandler.RegisterQuestEvent("finish_audition", ProjectManager.finishAudition);
        StarQuestEventHandler.RegisterQuestEvent("cancel_project_by_name", ProjectManager.cancelProjectByName);
        StarQuestEventHandler.RegisterQuestEvent("cancel_cur_project", ProjectManager.cancelCurProject);
        StarQuestEventHandler.RegisterQuestEvent("set_string", gtVariableTable.setString);
        StarQuestEventHandler.RegisterQuestEvent("add_contact", StarContactManager.addContact);
        StarQuestEventHandler.RegisterQuestEvent("add_contact_silent", StarContactManager.addContactSilent);
        StarQuestEventHandler.RegisterQuestEvent("add_contact_forced", StarContactManager.addContactForced);
        StarQuestEventHandler.RegisterQuestEvent("add_contact_byindex_forced", StarContactManager.addContactByIndexForced);
        StarQuestEventHandler.RegisterQuestEvent("manage_contacts", StarContactManager.manageContacts);
        StarQuestEventHandler.RegisterQuestEvent("breakup_relationship", StarContactManager.breakupRelationship);
        StarQuestEventHandler.RegisterQuestEvent("restore_relationship", StarContactManager.restoreRelationship);
        StarQuestEventHandler.RegisterQuestEvent("restore_deleted_relationship", StarContactManager.restoreDeletedRelationship);
    }
}
