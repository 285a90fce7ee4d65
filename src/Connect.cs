using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using System.Windows.Forms;

namespace RegexFindAndReplace
{
    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    public partial class Connect : IDTExtensibility2, IDTCommandTarget
    {
        #region Member Variables

        private DTE2 applicationObject;
        private AddIn addInInstance;
        private FindAndReplaceForm findAndReplaceForm;

        #endregion

        #region Constructors

        public Connect()
        {
        }

        #endregion

        #region IDTExtensibility2 Members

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
            // Status is set only when no name or description text is requested; other requests
            // leave status as passed in.
            if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
            {
                // QueryStatus and Exec both compare against this exact full command name, so the
                // two strings must stay identical.
                if (commandName == "RegexFindAndReplace.Connect.RegexFindAndReplace")
                {
                    status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
                }
            }
        }

        public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            // Starts as false so that commands not matched below are reported as unhandled.
            handled = false;
            if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
            {
                if (commandName == "RegexFindAndReplace.Connect.RegexFindAndReplace")
                {
                    // Closing first keeps at most one dialog open, and each call gets a fresh
                    // form.
                    if (findAndReplaceForm != null)
                    {
                        findAndReplaceForm.Close();
                    }

                    findAndReplaceForm = new FindAndReplaceForm(applicationObject);
                    // Giving the IDE main window as owner keeps the modeless dialog above the IDE
                    // and minimized with it.
                    findAndReplaceForm.Show(new DTEWindowWrapper(applicationObject));

                    handled = true;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Exposes the IDE main window handle as an IWin32Window so it can own Windows Forms windows.
    /// </summary>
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
            // The handle is read again on every access rather than stored.
            get { return new IntPtr(application.MainWindow.HWnd); }
        }

        #endregion
    }
}
