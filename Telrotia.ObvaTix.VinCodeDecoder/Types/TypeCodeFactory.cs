/*
 * Builds an in-memory table that maps short type-code strings to the model descriptions filed
 * under each code, and answers lookups against that table. The constructor fills the table once
 * per factory instance. It adds a TypeCode and then appends ModelDescription entries to whichever
 * code was added most recently, so the order of those statements decides which code each model
 * lands under. GetTypeCode is the only read path: it scans the list in insertion order and returns
 * the first entry whose Code equals the given string, or the default value when none does.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
    /// <summary>
    /// No static state is kept. Each instance owns its own list, so constructing a factory rebuilds
    /// the full table of 41 codes, and separate factories never share entries.
    /// </summary>
    public class TypeCodeFactory
    {
        /// <summary>
        /// Private by default and filled only by the constructor; nothing here removes or reorders
        /// entries afterwards. Insertion order matters twice: Last() during construction depends on
        /// it, and GetTypeCode returns the earliest match, so a code added twice would leave the
        /// later copy unreachable. As written, every code string is distinct.
        /// </summary>
        List<TypeCode> typeCodes = new List<TypeCode>();

        /// <summary>
        /// Every block follows the same two-step pattern: add a new TypeCode, then call Last() to
        /// reach it and add its models. Models is used straight after the TypeCode is constructed,
        /// with no null check, so this code depends on that constructor leaving Models ready to
        /// accept Add calls.
        /// </summary>
        public TypeCodeFactory()
        {
            // F103 is the first entry, so Last() returns it until the next TypeCode is added. Its
            // single model uses the overload with two trailing integers.
            typeCodes.Add(new TypeCode("F103"));
            typeCodes.Last().Models
                .Add(new ModelDescription("80", "B1", string.Empty, 1966, 1969));

            // "80" is both a type code here and a model name passed to ModelDescription. The two
            // are separate values, and GetTypeCode compares only against TypeCode codes, so
            // looking up "80" returns this entry and never searches model names.
            typeCodes.Add(new TypeCode("80"));
            typeCodes.Last().Models
                .Add(new ModelDescription("80", "B1", string.Empty, 1972, 1976));

            // 81 shows a code holding several models. The three following Add calls all go to 81
            // because no other TypeCode is added between them. Moving a TypeCode Add above any of
            // them would silently re-file the remaining models under the new code.
            typeCodes.Add(new TypeCode("81"));
            typeCodes.Last().Models
                .Add(new ModelDescription("80", "B2", string.Empty, 1979, 1987));

            typeCodes.Last().Models
                .Add(new ModelDescription("90", "B2", string.Empty, 1979, 1987));

            typeCodes.Last().Models
                .Add(new ModelDescription("4000", "B2", string.Empty, 1979, 1987));

            typeCodes.Add(new TypeCode("82"));
            typeCodes.Last().Models
                .Add(new ModelDescription("80", "B2", string.Empty, 1979, 1987));

            typeCodes.Add(new TypeCode("85"));
            typeCodes.Last().Models
                .Add(new ModelDescription("Coupe", "B2", string.Empty, 1981, 1987));

            typeCodes.Last().Models
                .Add(new ModelDescription("Sport Quattro", "B2", string.Empty, 1984, 1987));

            typeCodes.Last().Models
                .Add(new ModelDescription("4000 quattro", "B2", string.Empty, 1981, 1987));

            typeCodes.Add(new TypeCode("89"));
            typeCodes.Last().Models
                .Add(new ModelDescription("80", "B3", string.Empty, 1988, 1992));

            typeCodes.Last().Models
                .Add(new ModelDescription("90", "B3", string.Empty, 1988, 1992));

            typeCodes.Last().Models
                .Add(new ModelDescription("Coupe", "B3", string.Empty, 1988, 1992));

            typeCodes.Add(new TypeCode("8G"));
            typeCodes.Last().Models
                .Add(new ModelDescription("Cabriolet", "B4", string.Empty, 1991, 2000));

            typeCodes.Add(new TypeCode("8A"));
            typeCodes.Last().Models
                .Add(new ModelDescription("90", "B4", string.Empty, 1993, 1995));

            typeCodes.Add(new TypeCode("8C"));
            typeCodes.Last().Models
                .Add(new ModelDescription("80", "B4", string.Empty, 1993, 1996));

            // This call passes four strings before the integers, so it binds to a different
            // ModelDescription overload than its neighbours, which pass three. Overload choice
            // depends only on the count and types of the arguments, so adding or dropping a string
            // here changes which constructor runs.
            typeCodes.Last().Models
                .Add(new ModelDescription("RS2", "B4", string.Empty, "WAC", 1994, 1995));

            // Under 8B the name S2 Coupe is added twice, once with B3 and once with B4 and a
            // different integer pair. The list keeps both, because nothing here checks for
            // repeated model names within a code.
            typeCodes.Add(new TypeCode("8B"));
            typeCodes.Last().Models
                .Add(new ModelDescription("S2 Coupe", "B3", string.Empty, 1991, 1994));

            typeCodes.Last().Models
                .Add(new ModelDescription("S2", "B4", string.Empty, 1993, 1995));

            typeCodes.Last().Models
                .Add(new ModelDescription("S2 Coupe", "B4", string.Empty, 1994, 1996));

            typeCodes.Last().Models
                .Add(new ModelDescription("S2 Avant", "B4", string.Empty, 1993, 1995));

            typeCodes.Add(new TypeCode("8X"));
            // This is the first call with a single integer, which binds to a four-argument
            // overload. Codes may mix the two forms or use only one: 8X holds only single-integer
            // entries, while the entries under 8L all pass a pair.
            typeCodes.Last().Models
                .Add(new ModelDescription("A1", string.Empty, "PQ25", 2010));

            typeCodes.Last().Models
                .Add(new ModelDescription("S1", string.Empty, "PQ25", 2014));

            typeCodes.Add(new TypeCode("8Z"));
            // The A2 entry passes string.Empty as both the second and third arguments, leaving the
            // name and integers as its only filled values. The Q7 entry under 4M has the same
            // shape.
            typeCodes.Last().Models
                .Add(new ModelDescription("A2", string.Empty, string.Empty, 1999, 2005));

            // A3 appears under 8L, 8P and 8V. A model name can be listed under several codes, and
            // models are reachable only through their code, because this class offers no lookup by
            // model name.
            typeCodes.Add(new TypeCode("8L"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A3", "A4", "PQ34", 1996, 2003));

            typeCodes.Last().Models
                .Add(new ModelDescription("S3", "A4", "PQ34", 1999, 2003));

            typeCodes.Add(new TypeCode("8P"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A3", "A5", "PQ35", 2003, 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("A3 Sportback", "A5", "PQ35", 2004, 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("A3 Cabriolet", "A5", "PQ35", 2008, 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("S3", "A5", "PQ35", 2006, 2012));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS3 Sportback", "A5", "PQ35", 2011, 2012));

            typeCodes.Add(new TypeCode("8V"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A3", string.Empty, "MQB", 2012));

            typeCodes.Last().Models
                .Add(new ModelDescription("A3 Sportback", string.Empty, "MQB", 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("A3 Sedan", string.Empty, "MQB", 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("A3 Sportback g-tron", string.Empty, "MQB", 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("S3", string.Empty, "MQB", 2013));

            typeCodes.Last().Models
                .Add(new ModelDescription("A3 Sportback e-tron", string.Empty, "MQB", 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS3 Sportback", string.Empty, "MQB", 2015));

            typeCodes.Add(new TypeCode("8D"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A4", "B5", string.Empty, 1994, 2001));

            typeCodes.Last().Models
                .Add(new ModelDescription("A4 Avant", "B5", string.Empty, 1994, 2001));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4", "B5", string.Empty, 1997, 2001));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4 Avant", "B5", string.Empty, 1997, 2001));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS4 Avant", "B5", string.Empty, "WUA", 2000, 2001));

            // Within 8E, the names A4, A4 Avant, S4 and S4 Avant each appear twice, first with B6
            // and then with B7. For A4, the B6 entry's second integer and the B7 entry's first
            // integer are both 2004. Nothing here checks whether such integer pairs overlap.
            typeCodes.Add(new TypeCode("8E"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A4", "B6", string.Empty, 2000, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("A4 Avant", "B6", string.Empty, 2001, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4", "B6", string.Empty, 2003, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4 Avant", "B6", string.Empty, 2003, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("A4", "B7", string.Empty, 2004, 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("A4 Avant", "B7", string.Empty, 2004, 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4", "B7", string.Empty, 2004, 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4 Avant", "B7", string.Empty, 2004, 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS4", "B7", string.Empty, "WUA", 2005, 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS4 Avant", "B7", string.Empty, "WUA", 2006, 2009));

            // S4 Cabriolet is likewise listed twice under 8H, with B6 and with B7. Both entries
            // stay in Models in the order added.
            typeCodes.Add(new TypeCode("8H"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A4 Cabriolet", "B6", string.Empty, 2002, 2006));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4 Cabriolet", "B6", string.Empty, 2003, 2006));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4 Cabriolet", "B7", string.Empty, 2006, 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS4 Cabriolet", "B7", string.Empty, "WUA", 2006, 2009));

            typeCodes.Add(new TypeCode("8K"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A4", "B8", string.Empty, 2007));

            typeCodes.Last().Models
                .Add(new ModelDescription("A4 Avant", "B8", string.Empty, 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("A4 Allroad Avant", "B8", string.Empty, 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4", "B8", string.Empty, 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4 Avant", "B8", string.Empty, 2008));

            // This RS4 Avant uses the form with a fourth string and a single integer. The RS4
            // entries under 8E pass the fourth string followed by a pair, which is a separate
            // six-argument overload.
            typeCodes.Last().Models
                .Add(new ModelDescription("RS4 Avant", "B8", string.Empty, "WUA", 2012));

            typeCodes.Add(new TypeCode("8T"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A5", "B8", "MLB/MLP", 2007));

            typeCodes.Last().Models
                .Add(new ModelDescription("A5 Sportback", "B8", "MLB/MLP", 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("S5", "B8", "MLB/MLP", 2007));

            typeCodes.Last().Models
                .Add(new ModelDescription("S5 Sportback", "B8", "MLB/MLP", 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS5", "B8", "MLB/MLP", "WUA", 2010));

            typeCodes.Add(new TypeCode("8F"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A5 Cabriolet", "B8", "MLB/MLP", 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("S5 Cabriolet", "B8", "MLB/MLP", 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS5 Cabriolet", "B8", "MLB/MLP", "WUA", 2012));

            typeCodes.Add(new TypeCode("43"));
            typeCodes.Last().Models
                .Add(new ModelDescription("100", "C2", string.Empty, 1976, 1982));

            typeCodes.Last().Models
                .Add(new ModelDescription("200", "C2", string.Empty, 1979, 1982));

            typeCodes.Add(new TypeCode("44"));
            typeCodes.Last().Models
                .Add(new ModelDescription("100", "C3", string.Empty, 1983, 1991));

            typeCodes.Last().Models
                .Add(new ModelDescription("200", "C3", string.Empty, 1983, 1992));

            typeCodes.Add(new TypeCode("4A"));
            typeCodes.Last().Models
                .Add(new ModelDescription("100", "C4", string.Empty, 1991, 1994));

            typeCodes.Last().Models
                .Add(new ModelDescription("S4", "C4", string.Empty, 1992, 1994));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6", "C4", string.Empty, 1995, 1997));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Avant", "C4", string.Empty, 1995, 1997));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6", "C4", string.Empty, 1995, 1997));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6 Avant", "C4", string.Empty, 1995, 1997));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6 plus", "C4", string.Empty, "WUA", 1996, 1997));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6 plus Avant", "C4", string.Empty, "WUA", 1996, 1997));

            typeCodes.Add(new TypeCode("4B"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A6", "C5", string.Empty, 1997, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Avant", "C5", string.Empty, 1998, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Allroad Avant", "C5", string.Empty, 1999, 2005));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6", "C5", string.Empty, 2001, 2003));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6 Avant", "C5", string.Empty, 2001, 2003));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6", "C5", string.Empty, "WUA", 2002, 2004));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6 Avant", "C5", string.Empty, "WUA", 2002, 2005));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6 plus Avant", "C5", string.Empty, "WUA", 2004, 2005));

            typeCodes.Add(new TypeCode("4F"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A6", "C6", string.Empty, 2004, 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Avant", "C6", string.Empty, 2005, 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Allroad Avant", "C6", string.Empty, 2006, 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6", "C6", string.Empty, 2006, 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6 Avant", "C6", string.Empty, 2006, 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6", "C6", string.Empty, "WUA", 2008, 2010));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6 Avant", "C6", string.Empty, "WUA", 2008, 2010));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6 plus Avant", "C6", string.Empty, "WUA", 2008, 2010));

            // A6 is listed under both FB, with a pair of integers, and FC, with one. A caller must
            // know which code to ask for, because GetTypeCode never merges entries across codes.
            typeCodes.Add(new TypeCode("FB"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A6", "C7", string.Empty, 2010, 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Avant", "C7", string.Empty, 2010, 2011));

            typeCodes.Add(new TypeCode("FC"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A6", "C7", string.Empty, 2012));

            typeCodes.Last().Models
                .Add(new ModelDescription("A6 Allroad Avant", "C7", string.Empty, 2012));

            typeCodes.Last().Models
                .Add(new ModelDescription("S6", "C7", string.Empty, 2012));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS6 Avant", "C7", string.Empty, 2013));

            typeCodes.Add(new TypeCode("4G"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A7", "C7", "MLB", 2010));

            typeCodes.Last().Models
                .Add(new ModelDescription("S7", "C7", "MLB", 2012));

            typeCodes.Last().Models
                .Add(new ModelDescription("RS7", "C7", "MLB", "WUA", 2013));

            typeCodes.Add(new TypeCode("4C"));
            typeCodes.Last().Models
                .Add(new ModelDescription("V8", "D1", string.Empty, 1988, 1994));

            typeCodes.Add(new TypeCode("4D"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A8", "D2", string.Empty, 1994, 2002));

            typeCodes.Last().Models
                .Add(new ModelDescription("S8", "D2", string.Empty, 1996, 2002));

            typeCodes.Add(new TypeCode("4E"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A8", "D3", string.Empty, 2002, 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("S8", "D3", string.Empty, 2006, 2009));

            typeCodes.Add(new TypeCode("4H"));
            typeCodes.Last().Models
                .Add(new ModelDescription("A8", "D4", "MLB", 2009));

            typeCodes.Last().Models
                .Add(new ModelDescription("S8", "D4", "MLB", 2012));

            // R8 passes string.Empty for both middle arguments yet still supplies a fourth string.
            // The overload that takes a fourth string is therefore called here without the second
            // or third being filled.
            typeCodes.Add(new TypeCode("42"));
            typeCodes.Last().Models
                .Add(new ModelDescription("R8", string.Empty, string.Empty, "WUA", 2007));

            typeCodes.Add(new TypeCode("8U"));
            typeCodes.Last().Models
                .Add(new ModelDescription("Q3", "A5", "PQ35", 2011));

            typeCodes.Last().Models
                .Add(new ModelDescription("RSQ3", "A5", "PQ35", 2013));

            typeCodes.Add(new TypeCode("8R"));
            typeCodes.Last().Models
                .Add(new ModelDescription("Q5", string.Empty, "MPL", 2008));

            typeCodes.Last().Models
                .Add(new ModelDescription("SQ5", string.Empty, "MLP", 2012));

            // Q7 appears under 4L with a pair of integers and under 4M with one. As with A6 under
            // FB and FC, the two entries are only reachable through their separate codes.
            typeCodes.Add(new TypeCode("4L"));
            typeCodes.Last().Models
                .Add(new ModelDescription("Q7", string.Empty, "PL71", 2005, 2015));

            typeCodes.Add(new TypeCode("4M"));
            typeCodes.Last().Models
                .Add(new ModelDescription("Q7", string.Empty, string.Empty, 2015));

            typeCodes.Add(new TypeCode("8N"));
            typeCodes.Last().Models
                .Add(new ModelDescription("TT", "A4", "PQ34", 1998, 2006));

            typeCodes.Last().Models
                .Add(new ModelDescription("TT Roadster", "A4", "PQ34", 1999, 2006));

            typeCodes.Add(new TypeCode("8J"));
            typeCodes.Last().Models
                .Add(new ModelDescription("TT", "A5", "PQ35", 2006, 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TT Roadster", "A5", "PQ35", 2006, 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TTS", "A5", "PQ35", 2008, 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TTS Roadster", "A5", "PQ35", 2008, 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TT RS", "A5", "PQ35", 2009, 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TT RS Roadster", "A5", "PQ35", 2009, 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TT RS plus", "A5", "PQ35", 2012, 2014));

            // 8S is the last code added, so it is the list's final element when the constructor
            // returns. Appending a new code after it keeps every existing entry's position, and so
            // leaves every existing lookup result unchanged.
            typeCodes.Add(new TypeCode("8S"));
            typeCodes.Last().Models
                .Add(new ModelDescription("TT", string.Empty, "MQB", 2014));

            typeCodes.Last().Models
                .Add(new ModelDescription("TT Roadster", string.Empty, "MQB", 2014));
        }

        /// <summary>
        /// Performs a linear scan from the start of the list, calling Equals on each stored Code
        /// with the argument, and stops at the first hit. The argument reaches Equals unchanged,
        /// with no trimming or case folding here. When no entry matches, FirstOrDefault returns the
        /// default value of TypeCode, so callers must handle that result.
        /// </summary>
        public TypeCode GetTypeCode(string type)
        {
            // For example, looking up "4F" walks past the 25 earlier entries, F103 through 4B, and
            // matches the 26th. An unknown code such as "ZZ" is compared against all 41 entries
            // before the default is returned.
            return typeCodes.FirstOrDefault(f => f.Code.Equals(type));
        }
    }
}
