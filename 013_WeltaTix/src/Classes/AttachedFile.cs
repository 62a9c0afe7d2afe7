/*
 * Wraps a TAttachedFile for data binding. Description reads and writes the wrapped object and
 * raises PropertyChanged on each set. CompareTo orders wrappers by Description.
 */
using System;
using AttachedFileExtenderUnit;
using System.ComponentModel;

namespace WeltaTix.Classes
{
    public class AttachedFile : INotifyPropertyChanged, IComparable
    {
        private readonly TAttachedFile _attachedFile;

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyChanged(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");              //Denne skal implementeres slik 
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));      //i alle INotify ClassPunktene
        }

        public AttachedFile(TAttachedFile attachedFile)
        {
            _attachedFile = attachedFile;
            
        }

        /// <summary>
        /// Hands out the wrapped instance itself, so edits made through it do not raise
        /// PropertyChanged here.
        /// </summary>
        public TAttachedFile _AttachedFile
        { get { return _attachedFile; } }

        public string Description
        {
            get
            {
                return _attachedFile.Description;
            }
            set
            {
                _attachedFile.Description = value;
                NotifyChanged("Description");
            }
        }

        /// <summary>
        /// Casts obj directly, so a value of another type throws InvalidCastException; the order is
        /// string.CompareTo of the two descriptions.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Description.CompareTo(((AttachedFile)obj).Description);
        }
    }
}
