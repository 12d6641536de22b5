/*
 * Exercises DataBank on its own in memory, covering duplicate adds, updates of unknown codes and
 * removal. It then round-trips a DataBank through XmlSerializer to pin down the XML shape the file
 * store relies on.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Telrotia.ObvaTix.Storage;
using Xunit;

namespace Telrotia.ObvaTix.Tests
{
  public class StorageTests
  {
    [Fact]
    public void DataBankAddsUpdatesAndRemovesEntries()
    {
      var bank = new DataBank();
      Assert.Null(bank.GetEntry("WAUZZZ8K9BA123456"));

      bank.AddEntry("WAUZZZ8K9BA123456", "Mine");
      // A repeated code is not added again, and the first name "Mine" is kept.
      bank.AddEntry("WAUZZZ8K9BA123456", "Repeated");
      bank.AddEntry("TRUZZZ8J2A1234567");
      Assert.Equal(2, bank.Entries.Count);
      Assert.Equal("Mine", bank.GetEntry("WAUZZZ8K9BA123456").Name);
      // Without a name, an entry's name is the empty string.
      Assert.Equal(string.Empty, bank.GetEntry("TRUZZZ8J2A1234567").Name);

      bank.UpdateEntry("TRUZZZ8J2A1234567", "Coupe");
      // Updating an unknown code adds nothing, so the count stays at 2.
      bank.UpdateEntry("WBAZZZ8K9BA123456", "Unknown");
      Assert.Equal("Coupe", bank.GetEntry("TRUZZZ8J2A1234567").Name);
      Assert.Equal(2, bank.Entries.Count);

      // A separately built Entry with the same code and name removes nothing, so removal needs the
      // instance held in the bank.
      bank.RemoveEntry(new Entry("WAUZZZ8K9BA123456", "Mine"));
      Assert.Equal(2, bank.Entries.Count);
      bank.RemoveEntry(bank.GetEntry("WAUZZZ8K9BA123456"));
      Assert.Equal(new[] { "TRUZZZ8J2A1234567" }, bank.Entries.Select(f => f.Code));

      Assert.Throws<ArgumentNullException>(() => bank.AddEntry(string.Empty));
      Assert.Throws<ArgumentNullException>(() => bank.GetEntry(null));
    }

    [Fact]
    public void DataBankXmlReadsBackAsWritten()
    {
      var bank = new DataBank();
      bank.AddEntry("WAUZZZ8K9BA123456", "Mine");
      var date = bank.Entries[0].Date;
      var serializer = new XmlSerializer(typeof(DataBank));
      var writer = new StringWriter();
      serializer.Serialize(writer, bank);

      // Each entry is one Entry element under the DataBank root, with Code, Name and Date written
      // as attributes.
      var entry = XDocument.Parse(writer.ToString()).Root.Elements().Single();
      Assert.Equal("DataBank", entry.Parent.Name.LocalName);
      Assert.Equal("Entry", entry.Name.LocalName);
      Assert.Equal("WAUZZZ8K9BA123456", (string)entry.Attribute("Code"));
      Assert.Equal("Mine", (string)entry.Attribute("Name"));
      Assert.NotNull(entry.Attribute("Date"));

      var read = (DataBank)serializer.Deserialize(new StringReader(writer.ToString()));
      Assert.Equal("Mine", read.GetEntry("WAUZZZ8K9BA123456").Name);
      // The date survives the round trip exactly.
      Assert.Equal(date, read.Entries.Single().Date);
    }
  }
}
