/*
 * Runs as a borderless, transparent form with only a tray icon, and listens for a global key
 * release; when the chosen function key is released and the Active item is checked, it copies the
 * current selection and starts an audio call through the Lync automation API. Text with letters
 * goes to a company-directory search, and a single match with a work phone is dialled. Other text
 * has brackets, spaces, dashes and line breaks removed before the phone worker dials it. The
 * constructor only sets _exit when startup fails; the Load handler then ends the application. The
 * F1–F12 menu items share UpdateKey, which checks just the chosen item and stores the key the hook
 * compares against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Gma.UserActivityMonitor;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model;

namespace PressToCall
{
    public partial class Form1 : Form
    {
        #region Member declarations

        /// <summary>
        /// Stays null if GetAutomation failed at startup; PhoneWorkerDoWork replaces it after each
        /// failed attempt.
        /// </summary>
        private Automation _automation = null;
        /// <summary>
        /// Set by any constructor step that must stop startup; acted on only once the form loads.
        /// </summary>
        private bool _exit;
        /// <summary>
        /// Compared against every global key release; UpdateKey keeps it in step with the menu
        /// checks.
        /// </summary>
        private Keys _selectedKey;
        #endregion

        #region Constructor
        public Form1()
        {
            InitializeComponent();
            // Mono's NotifyIcon(IContainer) does not join the container, so the form's Dispose would
            // leave the tray icon alive and the process would hang as it ends. .NET ignores this Add.
            components.Add(notifyIcon1);
            // The constructor only records the failure, so every startup check can show its
            // message; exiting happens here, on Load.
            Load += (sender, args) => { if (_exit == true) Application.Exit(); }; 

            // The running process counts itself, so a second instance finds more than one match.
            PreventMultipleInstances();
            // F8 matches the item the designer marks as checked.
            UpdateKey(Keys.F8);

            try
            {
                // Hooking global keyboard events can throw; the message is shown and the app exits
                // at load.
                HookManager.KeyUp += HookManagerOnKeyUp;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                _exit = true;
            }

            try
            {
                // Throws while the Lync client is not running; _automation then stays null and
                // PhoneWorkerDoWork reports it.
                _automation = LyncClient.GetAutomation();
            }
            catch (Exception)
            {
                MessageBox.Show("Please execute Lync 2013 first.");
                _exit = true;
            }
        }

        private void HookManagerOnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            // Both the Active check and the exact key must match; other keys are ignored.
            if (activéToolStripMenuItem.Checked == false || keyEventArgs.KeyCode != _selectedKey)
                return;
            
            try
            {
                // Ctrl+C is sent to the focused window so its selection reaches the clipboard
                // before it is read.
                SendKeys.SendWait("^(c)");
                var text = Clipboard.GetText();
                // Example: "+44 (0)20 1234-5678" loses "(0)", then spaces and dashes, giving
                // "+442012345678".
                var phoneNumber = text.Replace("(0)","").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace("\t","").Replace("\r","").Replace("\n","");
                // If an earlier call is still being placed, RunWorkerAsync throws and the catch
                // below shows the message instead of dialling again. A name (text that holds a
                // letter) is looked up in the company directory first.
                if (text.Any(char.IsLetter))
                    _nameWorker.RunWorkerAsync(text.Trim());
                else
                    _phoneWorker.RunWorkerAsync(phoneNumber);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void StartConversationCallback(IAsyncResult result)
        {
            try
            {
                // Only LyncClientException is caught here; it means the started call did not go
                // through.
                _automation.EndStartConversation(result);
            }
            catch (LyncClientException)
            {
                MessageBox.Show("Call failed");
            }
        }
        
        /// <summary>
        /// Runs on the worker thread and makes up to three attempts, fetching a fresh Automation
        /// after any exception; an empty Result means the request was accepted.
        /// </summary>
        private void PhoneWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<AutomationModalitySettings, object> settings = new Dictionary<AutomationModalitySettings, object>();

            if (_automation != null)
            {
                List<string> contacts = new List<string>(1) { e.Argument.ToString() };
                
                int tryCounter = 0;
                bool conversationStarted = false;
                // Three failures leave tryCounter at 3 and end the loop with "Call Failed"; if
                // GetAutomation itself throws inside a catch, that exception leaves DoWork and
                // reaches the completion handler as e.Error.
                while (!conversationStarted && tryCounter < 3)
                {
                    try
                    {
                        // Begin only queues the call; its outcome arrives later in
                        // StartConversationCallback.
                        _automation.BeginStartConversation(AutomationModalities.Audio, contacts, settings, StartConversationCallback, _automation);
                        conversationStarted = true;
                    }
                    catch (LyncClientException)
                    {
                        tryCounter++;
                        _automation = LyncClient.GetAutomation();
                    }
                    catch (Exception)
                    {
                        tryCounter++;
                        _automation = LyncClient.GetAutomation();
                    }
                }
                e.Result = conversationStarted ? string.Empty : "Call Failed";
            }
            else
            {
                e.Result = "Lync was not initialized property.  Please restart this application.";
            }
        }

        private void PhoneWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions from DoWork arrive in e.Error; an empty Result means the call started, so
            // nothing is shown.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
            else if (e.Result != string.Empty)
                MessageBox.Show(e.Result.ToString());
        }

        private void NameWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Searches the company directory by name for up to 10 matches; BeginSearch returns at
            // once, so this worker completes before results arrive and SearchCallback continues
            // the work.
            LyncClient.GetClient().ContactManager.BeginSearch(e.Argument.ToString(), SearchProviders.Company, SearchFields.Name, SearchOptions.None, 10, SearchCallback, "Searching Contacts");
        }

        private void NameWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void SearchCallback(IAsyncResult result)
        {
            var searchResult = LyncClient.GetClient().ContactManager.EndSearch(result);

            // A single match is dialled by its work phone; that match must expose a
            // ContactEndpoint there, or nothing is dialled.
            if (searchResult.Contacts.Count == 0)
                _phoneWorker.RunWorkerAsync("aaa");
            else if (searchResult.Contacts.Count == 1)
            {
                // The as cast yields null when the work-phone setting is not a ContactEndpoint.
                var contactEndpoint = searchResult.Contacts[0].Settings[ContactSetting.WorkPhone] as ContactEndpoint;

                if (contactEndpoint != null)
                {
                    // The endpoint's DisplayName is passed on as the number to dial.
                    var phoneNumber = contactEndpoint.DisplayName;
                    _phoneWorker.RunWorkerAsync(phoneNumber);
                }
            }
            else
            {
                List<string> contacts = new List<string>();
                foreach (Contact contact in searchResult.Contacts)
                    contacts.Add(contact.Uri);

            }
        }

        /// <summary>
        /// Sets every menu check so that only the item for keys stays checked, then stores keys for
        /// the hook.
        /// </summary>
        private void UpdateKey(Keys keys)
        {
            f1ToolStripMenuItem.Checked = keys == Keys.F1;
            f2ToolStripMenuItem.Checked = keys == Keys.F2;
            f3ToolStripMenuItem.Checked = keys == Keys.F3;
            f4ToolStripMenuItem.Checked = keys == Keys.F4;
            f5ToolStripMenuItem.Checked = keys == Keys.F5;
            f6ToolStripMenuItem.Checked = keys == Keys.F6;
            f7ToolStripMenuItem.Checked = keys == Keys.F7;
            f8ToolStripMenuItem.Checked = keys == Keys.F8;
            f9ToolStripMenuItem.Checked = keys == Keys.F9;
            f10ToolStripMenuItem.Checked = keys == Keys.F10;
            f11ToolStripMenuItem.Checked = keys == Keys.F11;
            f12ToolStripMenuItem.Checked = keys == Keys.F12;

            _selectedKey = keys;
        }

        /// <summary>
        /// CheckOnClick toggles the item before Click is raised, so clicking the checked key
        /// unchecks it; UpdateKey then checks it again.
        /// </summary>
        private void F1ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F1);
        }

        private void F2ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F2);
        }

        private void F3ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F3);
        }

        private void F4ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F4);
        }

        private void F5ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F5);
        }

        private void F6ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F6);
        }

        private void F7ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F7);
        }

        private void F8ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F8);
        }

        private void F9ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F9);
        }

        private void F10ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F10);
        }

        private void F11ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F11);
        }

        private void F12ToolStripMenuItemClick(object sender, EventArgs e)
        {
            UpdateKey(Keys.F12);
        }

        private void QuitterToolStripMenuItemClick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void PreventMultipleInstances()
        {
            try
            {
                // Matches processes by product name; any exception here is swallowed and startup
                // continues.
                Process[] processes = Process.GetProcessesByName(Application.ProductName);
                if (processes.Length > 1)
                {
                    MessageBox.Show(string.Format("Press To Call is already running"));
                    _exit = true;
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
