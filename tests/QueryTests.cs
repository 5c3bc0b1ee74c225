/*
 * Drives the editor window through the Window test helper to check the query panel and the SQL
 * colouring. The first test opens the panel and runs statements by button and by F5. It reads the
 * timing and row count, or a red error, from the result label. The second test types a query one
 * character at a time and samples the colours. The theory calls SQLParser directly and compares
 * the RTF it returns, where each token is prefixed with a \cf colour index.
 */
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SQLParser;
using Xunit;

namespace SqlCeEditor.Tests
{
    public class QueryTests
    {
        [Fact]
        public void Query_RunsWhatIsTypedAndReportsRowsOrTheError()
        {
            using (Window w = new Window(Window.NewDatabase()))
            {
                // an editable table leaves the grid's new row, which is no result
                w.Select("Tables", "Products");
                w.Get<ToolStripButton>("btQuery").PerformClick();
                Assert.False(w.Get<SplitContainer>("splitterHorizontal").Panel1Collapsed);
                RichTextBox editor = w.Get<RichTextBox>("edQuery");
                Label result = w.Get<Label>("lbResultInfo");

                editor.Text = "CREATE TABLE Notes (Id int)";
                w.Get<Button>("btExecute").PerformClick();
                editor.Text = "INSERT INTO Notes VALUES (1)";
                // F5 reaches the same execution as the button; the INSERT is only checked through
                // the SELECT that follows it.
                w.Call("OnKeyDown", new KeyEventArgs(Keys.F5));
                editor.Text = "SELECT * FROM Notes";
                w.Get<Button>("btExecute").PerformClick();
                Assert.Matches(@"^Query took \d+ milliseconds\.\r\n\r\n1 rows$", result.Text);
                // The value comes back as a long, so a plain 1 would box as an int and fail the
                // equality.
                Assert.Equal(1L, ((DataTable)w.Grid.DataSource).Rows[0]["Id"]);
                Assert.Equal(Color.Black, result.ForeColor);

                editor.Text = "SELEC 1";
                w.Get<Button>("btExecute").PerformClick();
                Assert.Equal(Color.Red, result.ForeColor);
                Assert.Contains("syntax error", result.Text);

                w.Get<Button>("btClear").PerformClick();
                Assert.Equal("", editor.Text);
            }
        }

        [Fact]
        public void Editor_ColoursTheQueryAsItIsTypedAndKeepsItsText()
        {
            using (Window w = new Window(Window.NewDatabase()))
            {
                RichTextBox editor = w.Get<RichTextBox>("edQuery");
                string query = "select '{a}\\b' -- note\nFROM Notes";
                foreach (char c in query)
                {
                    // Inserting at the caret one character at a time makes the editor recolour on
                    // every change, and the asserts then check that the text and the caret
                    // survived it.
                    editor.SelectedText = c.ToString();
                }
                Assert.Equal(query, editor.Text);
                Assert.Equal(query.Length, editor.SelectionStart);
                // In the query, index 0 is the keyword select, 8 is the brace inside the string,
                // 16 is a dash of the comment, 24 is the R of FROM after the newline and 30 is a
                // letter of Notes.
                Assert.Equal(new[] { Color.Blue, Color.Red, Color.Green, Color.Blue, Color.Black }.Select(c => c.ToArgb()), new[] { 0, 8, 16, 24, 30 }.Select(i => ColorAt(editor, i).ToArgb()));
            }
        }

        static Color ColorAt(RichTextBox editor, int index)
        {
            // Selecting one character makes SelectionColor report just that character's colour;
            // the editor's selection is left moved.
            editor.Select(index, 1);
            return editor.SelectionColor;
        }

        [Theory]
        [InlineData("select", @"\cf1 select")]
        [InlineData("a1 1.5", @"\cf2 a1\cf2  \cf5 1.5")]
        [InlineData("'it''s'x", @"\cf6 'it''s'\cf2 x")]
        [InlineData("'open", @"\cf6 'open")]
        [InlineData("-- a\r\nb", @"\cf3 -- a\cf2 \cf2 \par \cf2 b")]
        [InlineData("/* a\n*/b", @"\cf3 /* a\par */\cf2 b")]
        [InlineData("{\\}\té", @"\cf2 \{\cf2 \\\cf2 \}\cf2 \tab \cf2 \u233?")]
        public void Parse_ColoursEachKindOfTokenAndEscapesRtf(string sql, string rtf)
        {
            // The cases cover a doubled quote staying inside a string and an unterminated string
            // running to the end. A line comment stops before \r\n, and the \r then yields an
            // empty token while a block comment keeps its newline as \par. Braces, backslash, tab
            // and é are escaped for RTF.
            Assert.Equal(rtf, new SQLParser.SQLParser().Parse(sql, SyntaxConstants.SqlServer));
        }
    }
}
