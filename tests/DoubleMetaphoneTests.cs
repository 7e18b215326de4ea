namespace DordaNia.iContact.WinClient.Tests
{
    using Xunit;

    public class DoubleMetaphoneTests
    {
        /// <summary>
        /// Each expected key follows from the algorithm's rules for the letters named.
        /// </summary>
        [Theory]
        [InlineData("Smith", "SM0", "XMT")]          // initial S before M; TH
        [InlineData("Schmidt", "XMT", "SMT")]        // initial SCH before a consonant; DT
        [InlineData("Thomas", "TMS", "TMS")]         // TH before OM
        [InlineData("Knight", "NT", "NT")]           // silent initial K; GH after I
        [InlineData("Laugh", "LF", "LF")]            // GH after U, as F
        [InlineData("Hugh", "H", "H")]               // H kept before a vowel; Parker's rule
        [InlineData("Edge", "AJ", "AJ")]             // initial vowel; DGE
        [InlineData("Xavier", "SF", "SFR")]          // initial X; French R after IE
        [InlineData("Caesar", "SSR", "SSR")]         // CAESAR
        [InlineData("Michael", "MKL", "MXL")]        // CHAE
        [InlineData("Chianti", "KNT", "KNT")]        // CHIA
        [InlineData("Accident", "AKST", "AKST")]     // CC before I
        [InlineData("Czerny", "SRN", "XRN")]         // CZ
        [InlineData("Cagney", "KKN", "KKN")]         // GN before EY
        [InlineData("Ghislane", "JLN", "JLN")]       // initial GHI; ISL
        [InlineData("Tagliaro", "TKLR", "TLR")]      // GLI
        [InlineData("Biaggi", "PJ", "PK")]           // Italian AGGI
        [InlineData("Rogier", "RJ", "RJR")]          // soft G in French IER
        [InlineData("Jose", "HS", "HS")]             // Spanish JOSE
        [InlineData("Bajador", "PJTR", "PHTR")]      // Spanish J between vowels
        [InlineData("Cabrillo", "KPRL", "KPR")]      // Spanish LLO
        [InlineData("Gallegos", "KLKS", "KKS")]      // Spanish ALLE
        [InlineData("Dumb", "TM", "TM")]             // UMB at the end
        [InlineData("Campbell", "KMPL", "KMPL")]     // PB
        [InlineData("Sugar", "XKR", "SKR")]          // SUGAR
        [InlineData("School", "SKL", "SKL")]         // SCHOO
        [InlineData("Schenker", "XNKR", "SKNK")]     // SCHEN
        [InlineData("Island", "ALNT", "ALNT")]       // ISL
        [InlineData("Artois", "ART", "ARTS")]        // French S after OI
        [InlineData("Wasserman", "ASRM", "FSRM")]    // initial W before a vowel
        [InlineData("Arnow", "ARN", "ARNF")]         // final W after a vowel
        [InlineData("Filipowicz", "FLPT", "FLPF")]   // Polish WICZ
        [InlineData("Zhao", "J", "J")]               // Chinese ZH
        [InlineData("Breaux", "PR", "PR")]           // French X after EAU
        public void KeysFollowTheRules(string name, string primary, string alternate)
        {
            Assert.Equal(new[] { primary, alternate }, DoubleMetaphone.Keys(name));
        }
    }
}
