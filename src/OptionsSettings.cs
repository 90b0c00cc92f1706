/*
 * Holds add-in options as get/set properties over protected fields, including a name-keyed
 * dictionary of ContactInfo. ColorTypeSurrogate holds four public byte fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FolderMasterAddIn
{
    public class ColorTypeSurrogate
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;
    }

    /// <summary>
    /// A contact kept by name in OptionsSettings.DictContacts.
    /// </summary>
    public class ContactInfo
    {
    }

    public class OptionsSettings
    {
        protected int MCPasteLimitMax;
        protected int MCPasteLimitSec;
        protected bool MBSentMailNotMoved;
        protected Dictionary<string, ContactInfo> MDictContacts;

        public OptionsSettings()
        {
            MDictContacts = new Dictionary<string, ContactInfo>();
        }

        /// <summary>
        /// Resets the paste limits to 0 and BSentMailNotMoved to false, leaving DictContacts as it
        /// is.
        /// </summary>
        public void DoDefaults()
        {
            MCPasteLimitMax = 0;
            MCPasteLimitSec = 0;
            MBSentMailNotMoved = false;
        }

        public int CPasteLimitMax
        {
            get { return MCPasteLimitMax; }
            set { MCPasteLimitMax = value; }
        }

        public int CPasteLimitSec
        {
            get { return MCPasteLimitSec; }
            set { MCPasteLimitSec = value; }
        }

        public bool BSentMailNotMoved
        {
            get { return MBSentMailNotMoved; }
            set { MBSentMailNotMoved = value; }
        }

        /// <summary>
        /// The setter replaces the whole dictionary instance instead of merging entries.
        /// </summary>
        public Dictionary<string, ContactInfo> DictContacts
        {
            get { return MDictContacts; }
            set { MDictContacts = value; }
        }

    }
}
