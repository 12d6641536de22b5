using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using Telrotia.ObvaTix.Storage;

namespace Telrotia.ObvaTix.Storage.Android {
	/// <summary>
	/// Android implementation of VinStorage.
	/// </summary>
	public static class VinStorage {
		private static void FillDictionary(Dictionary<string, Tuple<DateTime,string>> dictionary, List<Entry> entries) {
			dictionary.Clear();
			foreach (Entry entry in entries) {
				// Dictionary.Add throws on a repeated code, so two stored entries with the same
				// code make GetAll fail.
				dictionary.Add(entry.Code, Tuple.Create(entry.Date, entry.Name));
			}
		}

		// physical file for storage.
		private static readonly string directory = global::Android.App.Application.Context.GetDir("data", global::Android.Content.FileCreationMode.Private).AbsolutePath;
		private static readonly string storagePath = Path.Combine(directory, "databank.xml");

		private static DataBank dataBank;

		// serializer. Needed to parse XML.
		private static XmlSerializer serializer = new XmlSerializer(typeof(DataBank));

		/// <summary>
		/// Loads storage from file.
		/// </summary>
		private static void LoadFile() {
			// The bank is read from disk once per process; later calls use the cached copy, so
			// edits made to the file elsewhere are not seen.
			if (dataBank != null) {
				return;
			}
			if (File.Exists(storagePath)) {
				try {
					// load file into memory.
					using (var stream = new FileStream(storagePath, FileMode.OpenOrCreate, FileAccess.Read)) {
						using (var sr = new StreamReader(stream)) {
							// The reader sees the file only as a DataBank; a corrupt or unreadable
							// file falls to the catch, which throws and leaves the file as it is.
							dataBank = (DataBank)serializer.Deserialize(sr);
						}
					}
				} catch (Exception e) {
					throw new IOException("The stored VINs cannot be read: " + storagePath, e);
				}
			} else {
				dataBank = new DataBank();
			}
		}

		/// <summary>
		/// Saves databanks to storage.
		/// </summary>
		private static void SaveFile() {
			if (dataBank != null) {
				try {
					// save file to storage.
					using (var stream = new FileStream(storagePath, FileMode.Create, FileAccess.Write)) {
						using (TextWriter textWriter = new StreamWriter(stream)) {
							serializer.Serialize(textWriter, dataBank);
						}
					}
				} catch (Exception e) {
					throw new IOException("The stored VINs cannot be saved: " + storagePath, e);
				}
			}
		}

        /// <summary>
        /// Returns all entries in storage.
        /// </summary>
        public static Dictionary<string, Tuple<DateTime,string>> GetAll() {
			LoadFile();
			var list = new Dictionary<string, Tuple<DateTime,string>>();
			// An empty dictionary is returned rather than null when nothing is stored.
			if (dataBank == null || dataBank.Entries == null || dataBank.Entries.Count == 0) {
				return list;
			}

			FillDictionary(list, dataBank.Entries);
			return list;
        }

        /// <summary>
        /// The current onboard code. Code that is processed by the decoder.
        /// </summary>
        /// <value>The current code.</value>
        public static string CurrentCode { get; set; }

        /// <summary>
        /// Adds the code to the storage.
        /// </summary>
        /// <param name="code">Code.</param>
        public static void Add (string code) {
			// A code added without a name is stored with an empty name, not null.
			Add(code, string.Empty);
        }

        /// <summary>
        /// Adds the code with name to the storage.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <param name="name">Name.</param>
        public static void Add(string code, string name) {
			// An empty code is rejected like a null one, though the exception type names only
			// null.
			if (string.IsNullOrEmpty(code)) throw new ArgumentNullException("code");
			LoadFile();
			if (dataBank == null) {
				return;
			}
			dataBank.AddEntry(code, name);
			SaveFile();
        }

        /// <summary>
        /// Deletes the code from storage.
        /// </summary>
        /// <param name="code">Code.</param>
        public static bool Delete(string code) {
			if (string.IsNullOrEmpty(code)) throw new ArgumentNullException("code");
			LoadFile();

			// LoadFile always leaves dataBank set, so it is not checked for null here.
			var entry = dataBank.GetEntry(code);

			if (entry == null) {
				return false;
			}

			dataBank.RemoveEntry(entry);
			SaveFile();

			return true;
        }

		/// <summary>
        /// Update the specified code.
        /// </summary>
        /// <param name="code">Code.</param>
        /// <param name="name">Name.</param>
        public static bool Update(string code, string name) {
			if (string.IsNullOrEmpty(code)) throw new ArgumentNullException("code");
			LoadFile();

			var entry = dataBank.GetEntry(code);

			if (entry == null) {
				return false;
			}

			dataBank.UpdateEntry(entry.Code, name);
			SaveFile();

			return true;
        }
    }
}
