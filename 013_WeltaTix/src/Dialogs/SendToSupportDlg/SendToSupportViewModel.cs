/*
 * Backs the send-to-support dialog. It collects attached files and sender details, keeps some of
 * them in the current user's registry, and uploads everything as one zip to a support web service.
 * AuditSupportFile holds one attached file, split into name, extension and directory, and the view
 * model keeps these in an ObservableCollection bound to the window. The window calls
 * ReadFromRegistry on load and SaveToRegistry on closing. The Send command, enabled once the
 * consent box is ticked and a recipient is filled in, builds a SupportData and passes it to
 * SendSupport, which zips and uploads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using WeltaTix.Classes;
using WeltaTix.Commands;
using WeltaTix.SupportService;
using WeltaTix.Properties;
using WeltaTix.ViewModel;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Windows;
using WeltaTix.Classes;
using Elrevia.Vcl;
using TargetMailModuleUnit;
using System.Net.Mail;
using LogNetUnit;
using CyveviaSystemTypes;
using CYVEVIASettingsUnit;
using DependencyModelUnit;
using CYVEVIAZipFileUnit;
using System.ServiceModel;
using System.Linq.Expressions;
using System.Net.Http;

namespace WeltaTix.Dialogs.SendToSupportDlg
{
    static class Helper
    {
        /// <summary>
        /// Encodes with ASCII, so any character outside that range becomes '?' in the bytes.
        /// </summary>
        public static byte[] ToByteArray(this string str)
        {
            return System.Text.Encoding.ASCII.GetBytes(str);
        }
    }

    /// <summary>
    /// Contains one supporfile
    /// </summary>
    public class AuditSupportFile : INotifyPropertyChanged
    {
        /// <summary>
        /// Set from the list's count when the file is added, and never renumbered after a Delete.
        /// </summary>
        int uniqueNumber;
        string fileName;
        string extention;
        string directory;

        static string FormatFileDate(DateTime fileDateTime)
        {
            // "d" is the current culture's short date pattern.
            return fileDateTime.ToString("d");
        }

        public AuditSupportFile(int uniqueNumber, string fileName, string extention, string directory)
        {
            this.uniqueNumber = uniqueNumber;
            this.fileName = fileName;
            this.extention = extention;
            this.directory = directory;
        }

        public int UniqueNumber
        {
            get { return uniqueNumber; }
        }
        public string FileName
        {
            get { return fileName; }
        }
        public string Extention
        {
            get { return extention; }
        }

        /// <summary>
        /// The only property that can change after construction, and the only one that raises
        /// PropertyChanged.
        /// </summary>
        public string Directory
        {
            get { return directory; }
            set
            {
                directory = value;
                NotifyChanged("Directory");
            }
        }

        public static void AddToFileList(string filename, ObservableCollection<AuditSupportFile> fileList)
        {
            // Splits a full path into its parts. For example, C:\a\b.txt gives name b.txt,
            // extension .txt (the dot included) and directory C:\a. Attached files are later
            // rebuilt from Directory and FileName.
            fileList.Add(new AuditSupportFile(fileList.Count, Path.GetFileName(filename), Path.GetExtension(filename), Path.GetDirectoryName(filename)));
        }

        // Create List
        public static ObservableCollection<AuditSupportFile> GetFileList(string file, ObservableCollection<AuditSupportFile> fileList)
        {
            if (file != "")
            {
                AddToFileList(file, fileList);
            }
            return fileList;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Raise the PropertyChanged event
        public void NotifyChanged(string propertyName)
        {
            // A null or empty property name is rejected with an exception rather than raised as an
            // "all properties changed" event.
            if (String.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException(nameof(propertyName));

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


    }
    /// <summary>
    /// Gathers what SendSupport needs besides the form fields. Most values are read live from the
    /// app, the log or the settings store each time they are accessed, rather than kept from
    /// construction.
    /// </summary>
    class SupportData
    {
        string SenderSubject;
        public string ScreenshotFileName;
        public IZipFile ZipFile;

        public SupportData(string aSenderDefaultEmail, string aSenderSubject, string aClientFileName, string aScreenshotFileName, IZipFile aZipFile)
        {
            SenderSubject = aSenderSubject;
            ScreenshotFileName = aScreenshotFileName;
            ZipFile = aZipFile;
        }

        /// <summary>
        /// Reads the active storage unit's file name at the moment of access, and gives an empty
        /// string when none is open, which SendSupport treats as "no client file".
        /// </summary>
        public string ClientFileName
        {
            get
            {
                if (App.auditApp.ActiveStorageUnit != null)
                    return App.auditApp.ActiveStorageUnit.FileName;
                else return ("");
            }
        }

        public string LoggFilePath
        {
            // The folder holding the log file, with the log path first made absolute.
            get { return Path.GetDirectoryName(Path.GetFullPath(Log.LogFilePath)); }
        }

        public string ReceiverEmail
        {
            get { return Resources.SupportReceiverEmail; }
        }

        public string ReceiverName
        {
            get { return "Salesforece"; }
        }

        public string SenderEmail
        {
            // Sender values come from the "Support" section of the settings store, which
            // SetCustomerInfo writes, and default to empty.
            get { return TMEPSettings.GetInstance().ReadString("Support", "Email", "", false); }
        }

        public string SenderName
        {
            get { return TMEPSettings.GetInstance().ReadString("Support", "Name", "", false); }
        }

        public string SenderPhone
        {
            get { return TMEPSettings.GetInstance().ReadString("Support", "Phone", "", false); }
        }

        public string ReceiptBody
        {
            // Built from the local date and time at each read, so two reads can differ.
            get { return ("Takk for din henvendelse til Solritia Dalnovik Support. Vi mottok dette: " + Convert.ToString(DateTime.Now.ToShortDateString()) + " Klockan: " + Convert.ToString(DateTime.Now.ToShortTimeString())); }
        }

        public ObservableCollection<string> Messages
        {
            get
            {
                // Passes the logger's live message list through; SendSupport copies it into the
                // log file it attaches.
                return Log.Instance.Messages;
            }
        }
    }

    /// <summary>
    /// View model for the send-to-support window. It holds the form fields, the attached-file list
    /// and the three commands, and performs the upload.
    /// </summary>
    class SendToSupportViewModel : WeltaTix.ViewModel.ViewModelBase
    {
        private readonly BaseAppStorageUnit.TBaseAppStorageUnit _appStorageUnit;
        SupportData _supportdata;

        public SendToSupportViewModel(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit)
        {
            this._appStorageUnit = appStorageUnit;
            addCommand = new DelegateCommand(new Action(AddFile));
            // Delete is enabled only while a row is selected, and Send only once CanSend holds.
            deleteCommand = new DelegateCommand(new Action(Delete), new Func<bool>(CanDelete));
            sendCommand = new DelegateCommand(new Action(Send), new Func<bool>(CanSend));

        }

        public ICommand AddCommand { get { return addCommand; } }
        public ICommand DeleteCommand { get { return deleteCommand; } }
        public ICommand SendCommand { get { return sendCommand; } }

        ObservableCollection<AuditSupportFile> list = new ObservableCollection<AuditSupportFile>();
        /// <summary>
        /// -1 means no row is selected; it is the value CanDelete and Delete test.
        /// </summary>
        int selectedIndex = -1;
        string path = "";
        string fileName = "";
        ICommand addCommand;
        ICommand deleteCommand;
        ICommand sendCommand;
        private string _commenttext = string.Empty;
        private string _recipient = "";
        private string _subject = "";
        private string _sendersfirm = "";
        private string _sendersname = "";
        private string _sendersphone = "";
        /// <summary>
        /// The current client file and the log are attached by default, while consent starts
        /// unticked, so Send begins disabled.
        /// </summary>
        private Boolean _addCurrentwkafile = true;
        private Boolean _addlogfile = true;
        private Boolean _gdpragree = false;
        private string _customerNo = "";

        /// <summary>
        /// The SupportData gets empty file names and no zip; SendSupport builds its own zip and
        /// reads the client file through ClientFileName.
        /// </summary>
        private void Send()
        {
            _supportdata = new SupportData(_recipient, _subject, "", "", null);
            SendSupport(_recipient, _subject, _commenttext, _supportdata);
        }

        public string Gdprtext
        {
            get
            {

                return ("Vennligst unngå i størst mulig grad å sende oss personopplysninger i forbindelse med support. Dersom vi mottar og behandler personopplysninger,blir disse behandlet i samsvar med vår personvernerklæring support.\r\nTilsendte filer blir fortløpende slettet og lagres maks i 3 måneder.\r\nMerk feltet dersom du godtar vår personverkerklæring og ønsker å sende denne filen til Support.");
            }
        }

        public Boolean Gdpragree
        {
            get { return _gdpragree; }
            set
            {
                // Each setter raises a change notification only when the value actually changes.
                if (_gdpragree != value)
                {
                    _gdpragree = value;
                    NotifyChanged("Gdpragree");
                }
            }
        }

        public Boolean AddCurrentWKAFile
        {
            get { return _addCurrentwkafile; }
            set
            {
                if (_addCurrentwkafile != value)
                {
                    _addCurrentwkafile = value;
                    NotifyChanged("AddCurrentWKAFile");
                }
            }
        }

        public Boolean AddLogFile
        {
            get { return _addlogfile; }
            set
            {
                if (_addlogfile != value)
                {
                    _addlogfile = value;
                    NotifyChanged("AddLogFile");
                }
            }
        }

        public string CommentText
        {
            get { return _commenttext; }
            set
            {
                if (this._commenttext != value)
                {
                    this._commenttext = value;
                    this.NotifyChanged("CommentText");
                }
            }
        }

        /// <summary>
        /// True while the comment is null or empty.
        /// </summary>
        public bool ShowCommentWatermark
        {
            get
            {
                return string.IsNullOrEmpty(CommentText);
            }
        }


        public string Recipient
        {
            get { return _recipient; }
            set
            {
                if (this._recipient != value)
                {
                    this._recipient = value;
                    this.NotifyChanged("Recipient");
                }
            }
        }

        public string SendersFirm
        {
            get { return _sendersfirm; }
            set
            {
                if (this._sendersfirm != value)
                {
                    this._sendersfirm = value;
                    this.NotifyChanged("SendersFirm");
                }
            }
        }

        public string SendersName
        {
            get { return _sendersname; }
            set
            {
                if (this._sendersname != value)
                {
                    this._sendersname = value;
                    this.NotifyChanged("SendersName");
                }
            }
        }

        public string SendersPhone
        {
            get { return _sendersphone; }
            set
            {
                if (this._sendersphone != value)
                {
                    this._sendersphone = value;
                    this.NotifyChanged("SendersPhone");
                }
            }
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                if (this._subject != value)
                {
                    this._subject = value;
                    this.NotifyChanged("Subject");
                }
            }
        }

        public ObservableCollection<AuditSupportFile> List
        {
            get { return list; }
            // The assigned value is discarded; this setter only raises a notification, and the
            // collection is replaced only through AddFile.
            set
            { NotifyChanged("List"); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                // Also caches the selected file's name. A value of -1 clears it, while an index at
                // or beyond the list's count throws from the indexer.
                fileName = selectedIndex >= 0 ? list[selectedIndex].FileName : string.Empty;
                NotifyChanged("SelectedIndex");
            }
        }

        public bool CanSend()
        {
            // Sending needs both ticked consent and a non-empty recipient. A null recipient also
            // passes this test, since null is not equal to "".
            if (Gdpragree && Recipient != "")
                return true;
            else
                return false;
        }

        public bool CanDelete()
        {
            return selectedIndex >= 0;
        }

        public void Delete()
        {
            LogFunctionCount.Add("{0EA40A60-853C-4724-BFC4-8392ABA4F706}");
            // The guard matches CanDelete, in case Delete is called while nothing is selected.
            if (selectedIndex >= 0)
                list.RemoveAt(selectedIndex);
        }


        public void AddFile()
        {
            LogFunctionCount.Add("{83810ABF-39F8-47AC-AD46-1CD9078341C3}");
            var dir = path;
            // Uses the Windows Forms file dialog. Only a single file is added per call, and Cancel
            // leaves the list unchanged.
            var dlg = new System.Windows.Forms.OpenFileDialog();
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (dlg.FileName != "")
                {
                    // GetFileList returns the same instance, so the explicit notification is what
                    // tells the view to refresh.
                    list = AuditSupportFile.GetFileList(dlg.FileName, list);
                    this.NotifyChanged("List");
                }
            }
        }

        private string ReadReg(Microsoft.Win32.RegistryKey key, string value)
        {
            // A missing key, or a missing value under it, yields an empty string instead of null.
            String text = "";

            if (key != null)
            {
                Object regValue = key.GetValue(value);
                if (regValue != null)
                {
                    text = regValue.ToString();
                }
            }
            return text;
        }

        // Read data from registry when opening
        public void ReadFromRegistry()
        {
            Microsoft.Win32.RegistryKey key;
            // Opened read-only; if the section does not exist, key is null and every field becomes
            // empty.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Resources.SendToSupport_RegSection, false);

            Recipient = ReadReg(key, Resources.SendToSupport_Recipient);
            SendersName = ReadReg(key, Resources.SendToSupport_SendersName);
            SendersPhone = ReadReg(key, Resources.SendToSupport_SendersPhone);

            // My company Support
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Resources.SendToSupport_FirmuserRegSection, false);
            // The sender's firm comes from a separate section, under the value name "Name".
            SendersFirm = ReadReg(key, "Name");
        }

        private void SaveReg(string RegSection, string Variable, string Value)
        {
            Microsoft.Win32.RegistryKey regKey;

            // Empty values are skipped, so clearing a field in the dialog leaves the earlier
            // stored value in place.
            if (!string.IsNullOrEmpty(Value))
            {
                // Opens the section for writing and creates it if it is missing; the value is
                // written only when one of the two succeeds.
                regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSection, true);
                if (regKey == null)
                    regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegSection);

                if (regKey != null)
                {
                    regKey.SetValue(Variable, Value);
                }
            }
        }

        // Save data to registry when closing
        public void SaveToRegistry()
        {
            // Only the recipient, name and phone are written back; the firm is read from its own
            // section and is never saved here.
            SaveReg(Resources.SendToSupport_RegSection, Resources.SendToSupport_Recipient, Recipient);
            SaveReg(Resources.SendToSupport_RegSection, Resources.SendToSupport_SendersName, SendersName);
            SaveReg(Resources.SendToSupport_RegSection, Resources.SendToSupport_SendersPhone, SendersPhone);
        }

        // Save customerinfo
        public void SetCustomerInfo(string Name, string Email, string Phone)
        {
            // Writes the same "Support" keys that SupportData's sender properties read.
            TMEPSettings.GetInstance().WriteString("Support", "Name", Name, false);
            TMEPSettings.GetInstance().WriteString("Support", "Email", Email, false);
            TMEPSettings.GetInstance().WriteString("Support", "Phone", Phone, false);
        }
        private WeltaTix.SupportService.SupportClient GetSupportServiceClient()
        {
            // A BasicHttpsBinding, so the service address is expected to use HTTPS.
            System.ServiceModel.BasicHttpsBinding myBinding = new System.ServiceModel.BasicHttpsBinding();
            // The connection must open within three seconds; the upload of the whole zip has a minute.
            // Otherwise it throws and lands in the catch below.
            myBinding.OpenTimeout = new TimeSpan(0, 0, 3);
            myBinding.CloseTimeout = new TimeSpan(0, 0, 3);
            myBinding.SendTimeout = new TimeSpan(0, 1, 0);
            myBinding.ReceiveTimeout = new TimeSpan(0, 0, 3);
            // The endpoint address comes from the SupportServiceAddress entry in the application's
            // config file.
            System.ServiceModel.EndpointAddress myEndpoint = new System.ServiceModel.EndpointAddress(System.Configuration.ConfigurationManager.AppSettings["SupportServiceAddress"]);
#pragma warning disable CA2000 // Dispose objects before losing scope
            return new SupportClient(myBinding, myEndpoint);
#pragma warning restore CA2000 // Dispose objects before losing scope
        }

        private string GenerateGuidString()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Steps run in this order: create the zip in the log folder, write the log messages to a
        /// copy file, add the attachments, the optional client file and the log copy, close the
        /// zip, read it back as bytes, then upload. Exceptions before the try block, for example
        /// while writing or zipping files, are not caught here and leave this method.
        /// </summary>
        public void SendSupport(string Recipient, string Subject, string MailBody, SupportData aSupportData)
        {
            Log.Msg("{A5DDAC2A-A65C-4FA4-AF77-542EA44495E7}", TLogLevel.NORMAL, TLogType.VERIFY, "=> SendSupport. START ");
            var client = GetSupportServiceClient();

            // Create zip file
            string zipFilename = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Log.LogFilePath)), GenerateGuidString() + "_Support.ZIP");
            TMemoryStream stream = new TMemoryStream();
            var zip = TZipFileFactory.GetZipFile();
            zip.Password = "";
            zip.Open(zipFilename, false);

            var sb = new StringBuilder();
            foreach (string element in aSupportData.Messages)
                sb.AppendLine(element);

            string Filename = Path.GetFileName(Log.LogFilePath);
            string Logpath = Path.GetDirectoryName(Log.LogFilePath);
            // For a log called app.log, this gives Send_app.log in the same folder. StreamWriter
            // overwrites any earlier copy.
            string Sendfile = Logpath + "\\Send_" + Filename;

            StreamWriter SW = new StreamWriter(Sendfile);
            SW.WriteLine(sb.ToString());
            SW.Close();
            // end logfile

            // Add all attached to the zipped file   
            for (int i = 0; i < list.Count; i++)
            {
                var dir = list[i].Directory;
                var FileName = list[i].FileName;
                // The path is rebuilt from the parts stored by AddToFileList.
                var filePath = dir + "\\" + FileName;
                Log.Msg("{F959BD52-F44B-41FA-9A3A-85F737E76503}", TLogLevel.NORMAL, TLogType.VERIFY, "=> SendSupport. Files from List added to Zip: " + filePath);
                zip.Zip(filePath);
            }
            // The client file is added only when that option is ticked and a storage unit is open.
            if ((AddCurrentWKAFile == true) && (aSupportData.ClientFileName != ""))
                zip.Zip(aSupportData.ClientFileName);

            // Attaches the freshly written message copy rather than the live log file.
            if (AddLogFile == true && File.Exists(Sendfile))
                zip.Zip(Sendfile);

            zip.Close();

            var zipFilename2 = zip.ToString();

            // The zip has to be closed first, so that its bytes on disk are complete before they
            // are read.
            byte[] filebytes = System.IO.File.ReadAllBytes(zipFilename);

            string extraMessage;

            DateTime utcNow;

            try
            {
                // Appended to the user's comment so the message body also carries the customer ID,
                // the sender's firm, contact and phone, the entered recipient address and the
                // program version.
                extraMessage = "\r\n\r\n" + Properties.Resources.SendToSupport_Customerno + CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.ID + "\r\n"
                    + Properties.Resources.SendToSupportModelWindow_SendersFirm + ": " + _sendersfirm + "\r\n"
                    + Properties.Resources.SendToSupport_Contact + _sendersname + "\r\n"
                    + Properties.Resources.SendToSupport_Phone + _sendersphone + "\r\n"
                    + Properties.Resources.SendToSupport_Email + _recipient + "\r\n"
                    + "\r\n" + String.Format(Properties.Resources.AuditTitle, App.auditApp.Version.Visual)

                    + "\r\n(Internal: " + App.auditApp.Version.Internal + ")";

                utcNow = DateTime.UtcNow;

                // Subtracts two hours when the local zone is in daylight saving time at that
                // instant, and one hour otherwise; for example, 12:00 UTC becomes 10:00 in summer
                // and 11:00 in winter.
                if (TimeZoneInfo.Local.IsDaylightSavingTime(utcNow))
                {
                    utcNow = utcNow.AddHours(-2);
                }
                else
                {
                    utcNow = utcNow.AddHours(-1);
                }

                // The receiver's address and name come from SupportData, and the body is the
                // comment followed by extraMessage.
                client.UploadWithReceiptAndTimestamp(_customerNo, _recipient, _sendersname, aSupportData.ReceiverEmail, aSupportData.ReceiverName,
                     _subject, _commenttext + extraMessage, "", filebytes, utcNow);

                System.Windows.Forms.MessageBox.Show(WeltaTix.Properties.Resources.SendToSupportModelWindow_Sendmessage);
            }
            catch (Exception expn)
            {
                // Upload failures, including timeouts from the binding, end here. The user sees an
                // error box and the exception message is logged.
                System.Windows.Forms.MessageBox.Show(WeltaTix.Properties.Resources.SendToSupportModelWindow_Error1);
                Log.Msg("{0A53507B-8109-4B30-BAA1-995A96CA71AF}", TLogLevel.NORMAL, TLogType.VERIFY, "=> SendSupport. ERROR ->" + expn.Message);
            }
            Log.Msg("{5F22ECEB-38AF-47A6-BB9E-BA25D39D1EF8}", TLogLevel.NORMAL, TLogType.VERIFY, "=> SendSupport. END ");
        }
    }
}
