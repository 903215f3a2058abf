// USING -------------------------------------------------//
using UnityEngine;
using System.Collections.Generic;
using pellaNo.Objects;
using UnityEngine.UI;
using UnityEngine.Events;

// CLASS -------------------------------------------------//
public class StarAlbumContextHandler : StarSelectionContextHandler
{
    public GameObject decorationMenu;
    public AlbumDecoCategoryMenu categoryMenu;

    /// <summary>
    /// Passing null makes ApplyContext fall back to GetDefaultContext, so the four decoration
    /// buttons appear and the decoration menu is closed when the handler starts; base.Start must
    /// run first so the selection callback is registered.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        ApplyContext( null );
    }

    /// <summary>
    /// Persistent buttons are hidden and four buttons are listed in order. ApplyContext shows them
    /// only if at least four context button slots exist.
    /// </summary>
    protected override StarSelectionContext GetDefaultContext()
    {
        List<ButtonContext> buttons = new List<ButtonContext>();
        buttons.Add( new ButtonContext( "Stickers", OpenStickersWindow ) );
        buttons.Add( new ButtonContext( "Text", OpenTextWindow ) );
        buttons.Add( new ButtonContext( "Characters", OpenCharactersWindow ) );
        buttons.Add( new ButtonContext( "Background", OpenBackgroundWindow ) );
        StarSelectionContext selectionContext = new StarSelectionContext( false, buttons );

        return selectionContext;
    }

    public void HideDecorationMenu()
    {
        decorationMenu.SetActive( false );
    }

    /// <summary>
    /// ApplyContext calls this before choosing a context, so any selection change or return to the
    /// default closes the decoration menu.
    /// </summary>
    protected override void OnApplyContext()
    {
        HideDecorationMenu();
    }

    public void OpenStickersWindow()
    {
        
    }

    public void OpenTextWindow()
    {

    }

    public void OpenCharactersWindow()
    {
        // Old category options are cleared before the character options are built from the
        // "album_characters" key.
        decorationMenu.SetActive( true );
        categoryMenu.ClearCategoryOptions();
        categoryMenu.CreateCategoryOptions<AlbumCharacterCategoryButton>( "album_characters" );
    }

    public void OpenBackgroundWindow()
    {

    }
}
