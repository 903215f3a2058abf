using pellaNo.Objects;
using System.Collections.Generic;
using pellaNo.Collections;
using UnityEngine;

namespace pellaNo.Manager
{
    //--------------------------------------------------
    // gtCommandBufferController - this is a simple class to help handle commands through a centralized manager
    //--------------------------------------------------
    public abstract class gtCommandBufferController
    {
        public abstract bool HandleCommand(gtCommand cmd);
    }

    //--------------------------------------------------
    // CommandManagerInfo - this class describes the way we configure the command manager.
    //--------------------------------------------------
    [System.Serializable]
    public class CommandManagerInfo
    {
        public int numberOfBuffers = 3;
        public string resourceFolder = "GameContent/CommandLists";
    }

    //--------------------------------------------------
    // gtCommandBufferManager - a command buffer manager for commands
    //--------------------------------------------------
    public sealed class gtCommandBufferManager : gtStaticComponent<gtCommandBufferManager>
    {
        //--------------------------------------------------
        // Member Variables
        //--------------------------------------------------

        // command buffer functors definition
        public delegate bool HandleCommandCB(gtCommand cmd);

        private int m_currentBuffer = -1; // num buffers - 1 (LIFO)

        // Each buffer has a last command that began processing so that we can determine when to stop
        private gtCommand[] m_lastCmdBegunProcessing;

        private gtPool<gtCommandBuffer> m_commandPool;
        private HandleCommandCB[] m_commandCallbacks;
        private gtCommandBufferController m_commandBufferController;

        // reference to active command buffer
        private gtCommandBuffer m_activeCmdBuffer;
        public CommandManagerInfo managerInfo;

        // Constructor
        public gtCommandBufferManager()
        {
        }

        //--------------------------------------------------
        // Destructor
        //--------------------------------------------------
        public void Destroy()
        {
            // remove all elements from pool
            if (m_commandPool != null)
            {
                m_commandPool.ReleaseAll();
                m_commandPool.Destroy();
            }
            m_commandPool = null;
            m_commandBufferController = null;
            m_lastCmdBegunProcessing = null;
            m_activeCmdBuffer = null;
        }

        //--------------------------------------------------
        // init
        //--------------------------------------------------
        public void Init()
        {
            m_commandPool = new gtPool<gtCommandBuffer>(managerInfo.numberOfBuffers);
            m_commandCallbacks = new HandleCommandCB[managerInfo.numberOfBuffers];
            m_lastCmdBegunProcessing = new gtCommand[managerInfo.numberOfBuffers];
            m_activeCmdBuffer = null;
        }

        //--------------------------------------------------
        // controller operations
        //--------------------------------------------------

        // Provide a Generic type for better code readability when assigning the commander buffer controller for your game
        public void SetController<T>() where T : gtCommandBufferController, new()
        {
            m_commandBufferController = new T();
        }

        //--------------------------------------------------
        // Buffer operations
        //--------------------------------------------------
        
        // run command buffer
        public BlErrorCode RunCommandBuffer(string resourceName, HandleCommandCB callback)
        {
            List<object> commands;
            BlErrorCode retVal = LoadData(resourceName, out commands);
            if (retVal != BlErrorCode.kSuccess)
            {
                return retVal;
            }


            m_activeCmdBuffer = m_commandPool.Reserve();
            m_activeCmdBuffer.Clear();
            retVal = m_activeCmdBuffer.Init(commands);

            if (retVal == BlErrorCode.kSuccess)
            {
                m_currentBuffer = m_commandPool.Count - 1;

                // Make sure we know we are not preventing a command from starting
                m_lastCmdBegunProcessing[m_currentBuffer] = null;

                // Stash the callback
                m_commandCallbacks[m_currentBuffer] = callback;
            }
            else
            {
                m_commandPool.Release(m_activeCmdBuffer);
                m_activeCmdBuffer = m_commandPool.GetEnd();
            }


            return retVal;
        }

        public void DoCommand()
        {
            if (m_commandBufferController == null)
            {
                return;
            }

            gtCommand cmd = GetActiveCommand();

            while (cmd != null && cmd != GetCommandBegunProcessing())
            {
                bool removeCommand = true;
                if (cmd.Name == gtCommandBuffer.CommandNameEnd)
                {
                    removeCommand = false;
                    m_activeCmdBuffer.LeaveJump();
                }
                else if (cmd.Name == gtCommandBuffer.CommandNameReturn)
                {
                    removeCommand = false;

                    while (m_activeCmdBuffer.GetActiveCommand() != null)
                    {
                        // Quickly exit the buffers and restore stuff
                        m_activeCmdBuffer.LeaveJump();
                    }
                }
                else if (m_currentBuffer < m_commandCallbacks.Length && m_commandCallbacks[m_currentBuffer] != null)
                {
                    removeCommand = m_commandCallbacks[m_currentBuffer](cmd);
                }
                else if (m_commandBufferController != null)
                {
                    removeCommand = m_commandBufferController.HandleCommand(cmd);
                }

                cmd = NextCommand(removeCommand, cmd);
            }

            // We completed all commands, deactivate our buffer
            if (cmd == null && m_activeCmdBuffer != null)
            {
                m_activeCmdBuffer.Clear();
                m_commandPool.Release(m_activeCmdBuffer);
                m_activeCmdBuffer = m_commandPool.GetEnd();
            }
        }

        // get command
        public gtCommand GetActiveCommand()
        {
            if (m_activeCmdBuffer == null)
            {
                return null;
            }
            return m_activeCmdBuffer.GetActiveCommand();
        }

        // get the command that is currently preventing command processing
        public gtCommand GetCommandBegunProcessing()
        {
            if (m_lastCmdBegunProcessing == null)
            {
                return null;
            }
            return m_lastCmdBegunProcessing[m_commandPool.Count - 1]; // only direct responder to take a look at active command buffer
        }


        // move to next command
        // normally automatically managed by the manager, but some outside managers need 
        // to have some code execute between commands.
        public void MoveToNextCommand()
        {
            if (m_activeCmdBuffer == null)
            {
                return;
            }
            m_activeCmdBuffer.MoveToNextCommand() ;
        }

        // to determine whether a method is actually active
        public bool HasActiveCommand()
        {
            if(m_activeCmdBuffer == null )
            {
                return false;
            }

            return m_activeCmdBuffer.GetActiveCommand() != null;
        }

        //--------------------------------------------------
        // hidden functions
        //--------------------------------------------------

        protected override void OnAwake()
        {
            Destroy();
            Init();
        }

        //--------------------------------------------------
        // retrieve command buffer.
        //--------------------------------------------------
        private BlErrorCode LoadData( string resourceName, out List<object> commands)
        {
            commands = null;

            if (m_commandPool == null || !m_commandPool.CanReserve())
            {
                return gtLogger.LogError("managers", BlErrorCode.kOutOfSpace, string.Empty);
            }

            if (string.IsNullOrEmpty(managerInfo.resourceFolder))
            {
                return gtLogger.LogError("managers", BlErrorCode.kBadData, "The command list directory is not set");
            }

            //Attempt to load from downloaded asset bundle
            TextAsset textAsset = null;
            if (gtGameManager.instance != null && StarAssetBundleManager.Instance != null)
            {
                textAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("commandlists", resourceName);
            }

            if (textAsset == null)
            {
                //Try fallback to load from global assets
                gtFileManager.LoadTextFileFromResource(managerInfo.resourceFolder, resourceName, out textAsset);
            }

            if (textAsset == null)
            {
                gtLogger.LogError("managers", "Could not load command list: {0}{1}", managerInfo.resourceFolder, resourceName);
                return BlErrorCode.kBadData;
            }

            commands = (List<System.Object>)MiniJSON.Json.Deserialize(textAsset.text);
            if (commands == null)
            {
                return gtLogger.LogError("managers", BlErrorCode.kBadData, string.Format("Could not parse json for command list: {0}", resourceName));
            }
            return BlErrorCode.kSuccess;
        }

        private gtCommand NextCommand(bool moveToNextCommand, gtCommand cmd)
        {
            gtCommand returnCommand = null;
            if (moveToNextCommand)
            {
                MoveToNextCommand();
            }

            m_lastCmdBegunProcessing[m_currentBuffer] = cmd;

            returnCommand = GetActiveCommand();
            if (returnCommand == null)
            {
                m_commandPool.Release(m_activeCmdBuffer);
                m_commandCallbacks[m_currentBuffer] = null;
                m_currentBuffer = m_commandPool.Count - 1;
                m_activeCmdBuffer = m_commandPool.GetEnd();
                returnCommand = GetActiveCommand();
            }

            return returnCommand;
        }

    }
}
