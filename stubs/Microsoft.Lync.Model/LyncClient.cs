// Stand-in for the Lync 2013 client and its SDK, which can't be had or run here. It holds only what
// PressToCall calls. Starting a conversation writes one line to standard output instead of calling,
// and the company directory is directory.txt beside the program: a contact a line, with name, SIP URI
// and work phone separated by tabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Lync.Model.Extensibility;

namespace Microsoft.Lync.Model
{
    public class LyncClient
    {
        private static readonly LyncClient Client = new LyncClient();
        private readonly Automation _automation = new Automation();

        public ContactManager ContactManager { get; } = new ContactManager();

        public static LyncClient GetClient() => Client;

        public static Automation GetAutomation() => Client._automation;
    }

    public class LyncClientException : Exception
    {
        public LyncClientException(string message) : base(message) { }
    }

    public enum SearchProviders { Company }

    public enum SearchFields { Name }

    public enum SearchOptions { None }

    public enum ContactSetting { WorkPhone }

    public class ContactEndpoint
    {
        public string DisplayName { get; internal set; }
    }

    public class Contact
    {
        public string Uri { get; internal set; }

        public IDictionary<ContactSetting, object> Settings { get; } = new Dictionary<ContactSetting, object>();
    }

    public class SearchResults
    {
        public IList<Contact> Contacts { get; internal set; }
    }

    public class ContactManager
    {
        /// <summary>Finds the contacts whose name holds the text, ignoring case.</summary>
        public IAsyncResult BeginSearch(string searchText, SearchProviders providers, SearchFields fields, SearchOptions options, uint maxResults, AsyncCallback callback, object state)
        {
            var contacts = new List<Contact>();
            foreach (var line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "directory.txt")))
            {
                var columns = line.Split('\t');
                if (contacts.Count == maxResults || columns[0].IndexOf(searchText, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                var contact = new Contact { Uri = columns[1] };
                contact.Settings[ContactSetting.WorkPhone] = new ContactEndpoint { DisplayName = columns[2] };
                contacts.Add(contact);
            }
            return CompletedResult.Complete(new SearchResults { Contacts = contacts }, callback, state);
        }

        public SearchResults EndSearch(IAsyncResult result) => (SearchResults)((CompletedResult)result).Value;
    }

    /// <summary>An operation that finished when it began: the callback runs before Begin... returns.</summary>
    internal class CompletedResult : IAsyncResult
    {
        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get; } = new ManualResetEvent(true);
        public bool CompletedSynchronously => true;
        public bool IsCompleted => true;

        public static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            var result = new CompletedResult { Value = value, AsyncState = state };
            callback?.Invoke(result);
            return result;
        }
    }
}

namespace Microsoft.Lync.Model.Extensibility
{
    public enum AutomationModalities { Audio }

    public enum AutomationModalitySettings { }

    public class Automation
    {
        // A phone number (an optional + then digits) or a sip: or tel: URI.
        private static readonly Regex Dialable = new Regex(@"^(\+?[0-9]+|(sip|tel):\S+)$");

        public IAsyncResult BeginStartConversation(AutomationModalities modalities, IEnumerable<string> participantUris, IDictionary<AutomationModalitySettings, object> settings, AsyncCallback callback, object state)
        {
            var participants = participantUris.ToList();
            if (participants.Count == 0 || !participants.All(Dialable.IsMatch))
                throw new LyncClientException("Cannot dial " + string.Join(", ", participants));
            Console.WriteLine("{0} conversation with {1}", modalities, string.Join(", ", participants));
            return CompletedResult.Complete(null, callback, state);
        }

        public void EndStartConversation(IAsyncResult result) { }
    }
}
