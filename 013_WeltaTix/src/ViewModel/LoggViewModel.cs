/*
 * Gathers diagnostic data from Log and LogFunctionCount into bindable lists: critical-error file
 * names from the log folder, state entries, merged function counters, and Log's live message list.
 * Only the constructor fills the names, states and counters, once per instance. Choosing a
 * critical-error file name loads its lines into SelectedCriticalError. The commands copy a list to
 * the clipboard as newline-separated text, clear the live messages, or open the log folder.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using WeltaTix.Commands;
using WeltaTix.Classes;
using System.Windows;
using System.IO;
using System.Diagnostics;

namespace WeltaTix.ViewModel
{
    public class LoggViewModel: ViewModelBase
    {
        #region Copy ...

        /// <summary>
        /// One counter row. Only Ctr is mutable, so live counts can overwrite a value loaded from
        /// the saved list. InProgramList tells rows from the saved list apart from rows known only
        /// to the live counters.
        /// </summary>
        public class CntPair
        {
            private readonly string _id;
            private readonly string _description;
            private readonly bool _inProgramList;

            public string Id { get { return _id; } }
            public string Description { get { return _description; } }
            public int Ctr { get; set; }
            public bool InProgramList { get { return _inProgramList; } }

            public CntPair(string id, string description, int ctr, bool inProgramList)
            {
                _id = id;
                _description = description;
                Ctr = ctr;
                _inProgramList = inProgramList;
            }
        }

        public System.Windows.Input.ICommand CopyAllLoggsCommand { get; private set; }
        public System.Windows.Input.ICommand ClearLoggsCommand { get; private set; }
        public System.Windows.Input.ICommand ViewPathCommand { get; private set; }

        public System.Windows.Input.ICommand CopyAllCriticalErrorCommand { get; private set; }
        public System.Windows.Input.ICommand CopyAllStatesCommand { get; private set; }
        public System.Windows.Input.ICommand CopyAllFunctionCounterCommand { get; private set; }

        private readonly ObservableCollection<CntPair> _functionCounter = new ObservableCollection<CntPair>();
        private readonly ObservableCollection<string> _criticalErrors = new ObservableCollection<string>();
        private readonly ObservableCollection<string> _states = new ObservableCollection<string>();

        private string _selectedCriticalErrorItem = "";
        private readonly ObservableCollection<string> _selectedCriticalError = new ObservableCollection<string>();

        public LoggViewModel()
        {
            CopyAllLoggsCommand = new DelegateCommand(CopyAllLoggsExecute);
            ClearLoggsCommand = new DelegateCommand(ClearLoggsExecute);
            ViewPathCommand = new DelegateCommand(ViewPathExecute);
            CopyAllCriticalErrorCommand = new DelegateCommand(CopyAllCriticalErrorExecute);
            CopyAllStatesCommand = new DelegateCommand(CopyAllStatesExecute);
            CopyAllFunctionCounterCommand = new DelegateCommand(CopyAllFunctionCounterExecute);
            UpdateCriticalErrors();
            UpdateStates();
            UpdateFunctionCounter();
        }

        private CntPair FindCntPair(string id)
        {
            // Linear search with exact string Equals; returns null when no row has the id, and the
            // first match when ids repeat.
            return _functionCounter.FirstOrDefault(t => t.Id.Equals(id));
        }

        /// <summary>
        /// Two passes. First the saved list is loaded with descriptions and InProgramList set to
        /// true; then the live counters are merged in. Example: saved A=5 and live A=7, B=2 gives A
        /// with 7 (kept as saved), and B with 2, an empty description and false.
        /// </summary>
        private void UpdateFunctionCounter()
        {
            _functionCounter.Clear();
            var sl = LogFunctionCount.LoadProgramFunctions();
            for (int i = 0; i < sl.Count; i++)
            {
                var id = (string)sl.GetKey(i);
                var logItem = (LogFunctionCount.LogItem) sl.GetByIndex(i);
                _functionCounter.Add(new CntPair(id, logItem.Description, logItem.Counter, true));
            }

            for (int i = 0; i < LogFunctionCount.Items.Count; i++)
            {
                var id = (string)LogFunctionCount.Items.GetKey(i);
                var cntPair = FindCntPair(id);
                if (cntPair == null)
                {
                    // legger til opplyst som ikke finnes i loggfila
                    var ctr = ((LogFunctionCount.LogItem)LogFunctionCount.Items.GetByIndex(i)).Counter;
                    var newItem = new CntPair(id, "", ctr, false);
                    _functionCounter.Add(newItem);
                }
                else
                {
                    // oppdatering av antallet
                    var ctr = ((LogFunctionCount.LogItem)LogFunctionCount.Items.GetByIndex(i)).Counter;
                    cntPair.Ctr = ctr;
                }
            }
        }

        private void UpdateCriticalErrors()
        {
            _criticalErrors.Clear();
            // Only files ending in .cel directly in LogPath are listed, and only their bare names
            // are stored; UpdateSelectedCriticalError joins them back to the folder.
            string[] logFiles = Directory.GetFiles(Log.LogPath,"*.cel");
            foreach (var s in logFiles)
            {
                _criticalErrors.Add(Path.GetFileName(s));
            }
        }

        private void UpdateStates()
        {
            // Appends without clearing, unlike the other Update methods. Key and value are joined
            // with no separator, so key "Mode" and value "On" become "ModeOn".
            for (int i = 0; i < Log.States.Count; i++)
            {
                _states.Add((string)Log.States.GetKey(i)+(string)Log.States.GetByIndex(i));
            }
        }

        #endregion

        public ObservableCollection<string> Messages
        {
            // Returns the collection held by Log.Instance, so ClearLoggsExecute empties the log's
            // own message list, not a copy.
            get { return Log.Instance.Messages; }
        }

        public ObservableCollection<string> CriticalErrors
        {
            get { return _criticalErrors; }
        }

        public string SelectedCriticalErrorItem
        {
            get { return _selectedCriticalErrorItem; }
            set
            {
                // The file is loaded before the notification, so bindings see the new name and its
                // lines together.
                _selectedCriticalErrorItem = value;
                UpdateSelectedCriticalError(value);
                NotifyChanged("SelectedCriticalErrorItem");
            }
        }

        private void UpdateSelectedCriticalError(string value)
        {
            // Cleared before loading, so only the lines of the most recently chosen file remain.
            _selectedCriticalError.Clear();
            var path = Path.Combine(Log.LogPath, value);
            foreach (string s in Log.LoadCriticalErrorFile(path))
                _selectedCriticalError.Add(s);
        }

        public ObservableCollection<string> SelectedCriticalError
        {
            get { return _selectedCriticalError; }
        }

        public ObservableCollection<string> States
        {
            get { return _states; }
        }

        public ObservableCollection<CntPair> FunctionCounter
        {
            get { return _functionCounter; }
        }

        public string LoggFilePath => Log.LogFilePath;

        private void ClearLoggsExecute()
        {
            Messages.Clear();
        }

        private void CopyAllLoggsExecute()
        {

            // Each entry becomes one line, with a trailing line break after the last one.
            System.Windows.Clipboard.Clear();
            StringBuilder sb = new StringBuilder();
            foreach (string m in Messages)
                sb.AppendLine(m);
            System.Windows.Clipboard.SetText(sb.ToString());
        }

        private static void ViewPathExecute()
        {
            // Resolves the log file path to an absolute path (relative paths against the current
            // directory) and opens its containing folder with the shell.
            var filename = Path.GetDirectoryName(Path.GetFullPath(Log.LogFilePath));
            if (filename != null) Process.Start(filename);
        }

        private void CopyAllCriticalErrorExecute()
        {
            System.Windows.Clipboard.Clear();
            StringBuilder sb = new StringBuilder();
            foreach (string m in _selectedCriticalError)
                sb.AppendLine(m);
            System.Windows.Clipboard.SetText(sb.ToString());
        }

        private void CopyAllStatesExecute()
        {
            System.Windows.Clipboard.Clear();
            StringBuilder sb = new StringBuilder();
            foreach (string m in _states)
                sb.AppendLine(m);
            System.Windows.Clipboard.SetText(sb.ToString());
        }

        private void CopyAllFunctionCounterExecute()
        {
            System.Windows.Clipboard.Clear();
            StringBuilder sb = new StringBuilder();
            foreach (var m in _functionCounter)
                sb.AppendLine($"{m.Id}\t{m.Description}\t{m.Ctr}");
            System.Windows.Clipboard.SetText(sb.ToString());
        }
    }
}
