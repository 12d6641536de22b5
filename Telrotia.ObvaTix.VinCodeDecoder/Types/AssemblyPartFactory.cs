/*
 * Holds a fixed table of assembly plants keyed by a one-character code and looks them up. The
 * table is filled once in the constructor. TypesFactory hands out a cached instance, so the table
 * is usually built once and then reused.
 */
using Telrotia.ObvaTix.VinCodeDecoder.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
  public class AssemblyPartFactory
  {
    private List<AssemblyPart> assemblyParts = new List<AssemblyPart>();

    public AssemblyPartFactory()
    {
      // Codes are unique across the table, so FirstOrDefault can match at most one entry. A digit
      // code such as "1" is stored and matched the same way as the letter codes.
      this.assemblyParts.Add(new AssemblyPart("N", "Neckarsulm", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("K", "Osnabrück", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("A", "Ingolstadt", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("L", "Leipzig", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("P", "Zwickau", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("S", "Salzgitter", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("W", "Wolfsburg", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("D", "Bratislava", "Slovakia"));
      this.assemblyParts.Add(new AssemblyPart("1", "Győr", "Hungary"));
      this.assemblyParts.Add(new AssemblyPart("E", "Emden", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("H", "Hannover", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("Z", "Zuffenhausen", "Germany"));
      this.assemblyParts.Add(new AssemblyPart("B", "Vorst", "Belgium"));
    }

    public AssemblyPart GetAssemblyPart(string code)
    {
      // An empty code throws the same argument exception as null. Any other code that is not in
      // the table returns null, so callers must handle a missing plant.
      if (string.IsNullOrEmpty(code))
      {
        throw new ArgumentNullException("code");
      }

      // string.Equals here is ordinal and case-sensitive, so "n" does not match the "N" entry.
      return this.assemblyParts.FirstOrDefault(f => f.Code.Equals(code));
    }
  }
}
