/*
 * Calls the window's NumericValidate and TestMatches directly on hand-built RegEntryData rows. For
 * TestMatches, Matches opens a window and uses reflection to replace its RegData array and
 * numRegKeys count. The last row passed is the one tested, and the other rows are the fields it
 * names through MatchWithField and MatchWithField2.
 */
using System.Windows.Forms;
using VelbetorRegEntryData;
using Xunit;

namespace RenleLio.Tests
{
    /// <summary>
    /// The rules that editing and browsing rest on: value validation and the conditions that
    /// show a row.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Each case gives a key type, string bounds and a value. With null bounds -7000 passes.
        /// For type 4, 1.5 fails even though it lies between 0 and 100, and 99999999999 fails for
        /// type 16. With bounds of 0.5 and 2.5, 2.25 passes for type 5, while 0.25, below the
        /// range, fails for type 15. Type 3 refuses 1 and sets no error text.
        /// </summary>
        [Theory]
        [InlineData(4, "0", "100", 50, true)]
        [InlineData(4, "0", "100", 150, false)]
        [InlineData(4, "0", "100", 1.5, false)]
        [InlineData(16, "0", "100", 99999999999, false)]
        [InlineData(4, null, null, -7000, true)]
        [InlineData(5, "0.5", "2.5", 2.25, true)]
        [InlineData(15, "0.5", "2.5", 0.25, false)]
        [InlineData(3, null, null, 1, false)]
        public void NumericValidateKeepsValuesInTheirRange(int keyType, string min, string max, double text, bool valid)
        {
            using (RenleLio window = Harness.Open())
            using (TextBox box = new TextBox { Text = text.ToString() })
            using (ErrorProvider errors = new ErrorProvider())
            {
                RegEntryData entry = new RegEntryData { KeyType = keyType, MinValue = min, MaxValue = max, NumDecimals = 2 };
                Assert.Equal(valid, window.NumericValidate(box, entry, errors));
                // A value refused for its range or form shows why; other key types show nothing.
                Assert.Equal(valid || keyType == 3, errors.GetError(box) == "");
            }
        }

        /// <summary>
        /// Mode offers one option, 1, with DefaultIndex 0. Without a command, the row shows when
        /// Mode equals MatchWithValue, and != inverts that test. An empty Mode counts as its
        /// default option 1, so matching 1 shows the row and matching 0 hides it.
        /// </summary>
        [Theory]
        [InlineData("1", null, "1", true)]
        [InlineData("1", null, "0", false)]
        [InlineData("1", "!=", "0", true)]
        [InlineData("1", "!=", "1", false)]
        [InlineData("1", null, "", true)]
        [InlineData("0", null, "", false)]
        public void RowIsShownWhenItsFieldMatches(string matchValue, string command, string fieldValue, bool shown)
        {
            RegEntryData field = Row("Mode", fieldValue);
            field.Data = new[] { "1" };
            field.DefaultIndex = 0;
            RegEntryData row = Row("Speed", "");
            row.MatchWithField = "Mode";
            row.MatchWithValue = matchValue;
            row.MatchCommand = command;
            Assert.Equal(shown, Matches(field, row));
        }

        /// <summary>
        /// With &amp;&amp; both fields must equal 1; with || either one is enough.
        /// </summary>
        [Theory]
        [InlineData("&&", "1", "0", false)]
        [InlineData("&&", "1", "1", true)]
        [InlineData("||", "0", "1", true)]
        public void TwoFieldConditionsCombine(string combine, string first, string second, bool shown)
        {
            RegEntryData row = Row("Speed", "");
            row.MatchWithField = "Mode";
            row.MatchWithValue = "1";
            row.MatchWithField2 = "Type";
            row.MatchWithValue2 = "1";
            row.MatchCombineCommand = combine;
            Assert.Equal(shown, Matches(Row("Mode", first), Row("Type", second), row));
        }

        /// <summary>
        /// With PerAxisMatchWithValue set, the row shows only when the Mode field has PerAxis 1.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void PerAxisConditionNeedsThePerAxisValue(int perAxis, bool shown)
        {
            RegEntryData field = Row("Mode", "1");
            field.PerAxis = perAxis;
            RegEntryData row = Row("Speed", "");
            row.MatchWithField = "Mode";
            row.MatchWithValue = "1";
            row.PerAxisMatchWithValue = "1";
            Assert.Equal(shown, Matches(field, row));
        }

        private static RegEntryData Row(string key, string value)
        {
            return new RegEntryData { RegKey = key, ValueInReg = value, Changed = true };
        }

        /// <summary>
        /// TestMatches for the last of rows, with rows as the window's entries on the current tab.
        /// </summary>
        private static bool Matches(params RegEntryData[] rows)
        {
            using (RenleLio window = Harness.Open())
            {
                // RegData is public and numRegKeys is private, so each needs its own binding
                // flags.
                typeof(RenleLio).GetField("RegData", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).SetValue(window, rows);
                typeof(RenleLio).GetField("numRegKeys", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(window, rows.Length);
                return window.TestMatches(rows.Length - 1);
            }
        }
    }
}
