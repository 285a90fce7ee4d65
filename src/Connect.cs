/*
 * Registers a Tools-menu command with the Visual Studio automation model and, when the IDE runs
 * it, opens a find-and-replace form owned by the IDE's main window. OnConnection stores the DTE2
 * and AddIn objects that Exec later relies on, so it must run first. QueryStatus reports the
 * command as available. Exec answers it by swapping any open form for a new one built on the
 * stored DTE2, which DTEWindowWrapper also exposes as a WinForms owner window.
 */
using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;

namespace RegexFindAndReplace
{
    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    public partial class Connect : IDTExtensibility2, IDTCommandTarget
    {
        #region Member Variables

        private DTE2 applicationObject;
        private AddIn addInInstance;
        /// <summary>
        /// The form opened by the latest Exec, or null before the first one; nothing here resets it
        /// to null.
        /// </summary>
        private FindAndReplaceForm findAndReplaceForm;

        #endregion

        #region Constructors

        public Connect()
        {
        }

        #endregion

        #region IDTExtensibility2 Members

        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            applicationObject = (DTE2)application;
            addInInstance = (AddIn)addInInst;

            // The IDE sets the add-in's UI up once: the named command, whose full name the IDE
            // prefixes with the add-in's ProgID, and its item on the Tools menu.
            if (connectMode == ext_ConnectMode.ext_cm_UISetup)
            {
                object[] contextGUIDS = new object[] { };
                Commands2 commands = (Commands2)applicationObject.Commands;
                CommandBar menuBarCommandBar = ((CommandBars)applicationObject.CommandBars)["MenuBar"];
                CommandBarPopup toolsPopup = (CommandBarPopup)menuBarCommandBar.Controls["Tools"];

                try
                {
                    // Registers the command's short name, caption and tooltip, and the button
                    // shows both picture and text; the two status flags are summed, which for
                    // these distinct bit values equals the | used in QueryStatus.
                    Command command = commands.AddNamedCommand2(addInInstance, "RegexFindAndReplace", "Regex Find and Replace",
                        "Find and replace with regular expressions", true, 59, ref contextGUIDS,
                        (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled,
                        (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);

                    if ((command != null) && (toolsPopup != null))
                    {
                        command.AddControl(toolsPopup.CommandBar, 1);
                    }
                }
                catch (ArgumentException)
                {
                    // The IDE already holds the command from an earlier setup.
                }
            }
        }

        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            // Do nothing
        }

        public void OnAddInsUpdate(ref Array custom)
        {
            // Do nothing
        }

        public void OnStartupComplete(ref Array custom)
        {
            // Do nothing
        }

        public void OnBeginShutdown(ref Array custom)
        {
            // Do nothing
        }

        #endregion

        #region IDTCommandTarget Members

        public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            // Only a status is supplied, never caption text, and only for this add-in's full
            // command name; for any other name or any text request the incoming status is left as
            // it is.
            if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
            {
                if (commandName == "RegexFindAndReplace.Connect.RegexFindAndReplace")
                {
                    status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
                }
            }
        }

        public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            // Starts as unhandled, so other command names and execute options are reported as not
            // handled.
            handled = false;
            if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
            {
                if (commandName == "RegexFindAndReplace.Connect.RegexFindAndReplace")
                {
                    // Keeps a single form: any earlier one is closed before the field is replaced,
                    // so every run starts with a fresh form.
                    if (findAndReplaceForm != null)
                    {
                        findAndReplaceForm.Close();
                    }

                    findAndReplaceForm = new FindAndReplaceForm(applicationObject);
                    // Shown modeless with the IDE's main window as owner, so the IDE stays usable
                    // while the form stays above it.
                    findAndReplaceForm.Show(new DTEWindowWrapper(applicationObject));

                    handled = true;
                }
            }
        }

        #endregion
    }

    internal class DTEWindowWrapper : IWin32Window
    {
        private DTE2 application;

        public DTEWindowWrapper(DTE2 application)
        {
            this.application = application;
        }

        #region IWin32Window Members

        public IntPtr Handle
        {
            // Read on every access, so the current main window handle is returned rather than one
            // captured when the wrapper was built.
            get { return application.MainWindow.HWnd; }
        }

        #endregion
    }
}
