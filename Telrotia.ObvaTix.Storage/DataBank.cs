using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Telrotia.ObvaTix.Storage
{
    /// <summary>
    /// Each entry is written as an "Entry" element directly under the "DataBank" root, with no
    /// wrapping list element.
    /// </summary>
    [XmlRoot("DataBank")]
    public class DataBank
    {
        public DataBank()
        { }

        /// <summary>
        /// Gets or sets the entries.
        /// </summary>
        [XmlElement("Entry")]
        public List<Entry> Entries { get; set; }

        /// <summary>
        /// Adds an entry, if it does not already exist
        /// </summary>
        /// <param name="code">The code.</param>
        public void AddEntry(string code)
        {
            AddEntry(code, string.Empty);
        }

        /// <summary>
        /// Adds an entry, if it does not already exist
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        public void AddEntry(string code, string name)
        {
            if (string.IsNullOrEmpty(code))
            {
                // An empty code is rejected with the same exception type as a null code.
                throw new ArgumentNullException("code");
            }

            // Entries is null after the default constructor and can also be null after
            // deserialization, so the list is created on the first add.
            if (this.Entries == null)
            {
                this.Entries = new List<Entry>();
            }

            // Codes compare by ordinal, case-sensitive string equality, so "ab" and "AB" are kept
            // as two entries. A duplicate code is ignored silently and its stored name is left
            // unchanged.
            if (this.Entries.Any(f => f.Code.Equals(code))) 
            {
                return;
            }

            this.Entries.Add(new Entry(code, name));
        }

        /// <summary>
        /// Gets the entry by the given code or null, if no such code exists.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public Entry GetEntry(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            if (this.Entries == null)
            {
                return null;
            }

            // The first match is returned. AddEntry never stores a second entry with the same
            // code.
            return this.Entries.FirstOrDefault(f => f.Code.Equals(code));
        }

        /// <summary>
        /// Updates the entries name.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        public void UpdateEntry(string code, string name)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            if (this.Entries == null)
            {
                return;
            }

            // An unknown code leaves the catalogue unchanged and no entry is added.
            var entry = this.Entries.FirstOrDefault(f => f.Code.Equals(code));

            if (entry == null)
            {
                return;
            }

            entry.Name = name;
        }

        /// <summary>
        /// Removes the entry.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public void RemoveEntry(Entry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            if (this.Entries == null || this.Entries.Count == 0)
            {
                return;
            }

            // Remove matches by Equals, which Entry does not override, so only the same instance
            // is removed. An equal-looking copy is left in place.
            this.Entries.Remove(entry);
        }
    }

    public class Entry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class.
        /// </summary>
        public Entry()
            : this(string.Empty)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public Entry(string code)
            : this(code, string.Empty)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="Entry"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        public Entry(string code, string name)
        {
            this.Code = code;
            this.Name = name;
            // Date is local time taken when the entry is built. The parameterless constructor used
            // by XmlSerializer sets it as well, and the loaded Date attribute then replaces it.
            this.Date = DateTime.Now;
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        [XmlAttribute("Code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        [XmlAttribute("Date")]
        public DateTime Date { get; set; }
    }
}
