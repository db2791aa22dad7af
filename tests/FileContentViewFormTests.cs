/*
 * Drives real FileContentViewForm windows built from temporary files. It reads their private
 * controls by reflection and calls the controls' protected On methods to fire their event
 * handlers. Between steps it pumps the message loop so that the form can finish loading or act on
 * a delayed event. Each test acts on the editor, the word box and the buttons, then checks the
 * selection, which buttons are enabled and the highlight colours through Lit and Black. The
 * assembly attribute makes the tests run one after another, so only one form pumps messages at a
 * time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FastSearch.Tests
{
    /// <summary>
    /// 驱动程序自己构建的窗口：真实的控件和事件处理，私有成员经反射取得。
    /// </summary>
    public class FileContentViewFormTests
    {
        /// <summary>
        /// Spins the message loop until done returns true or ms milliseconds pass. On timeout it
        /// returns without error, so the caller's later asserts must catch a form that never got
        /// there. With done always false it waits the full ms while events and timers keep firing.
        /// </summary>
        internal static void Pump(Func<bool> done, int ms = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A misspelt field name makes GetField return null and this call throw
        /// NullReferenceException. A wrong T throws InvalidCastException.
        /// </summary>
        static T Get<T>(Form form, string name)
        {
            return (T)typeof(FileContentViewForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // 触发控件的事件，如 OnMouseUp，经过设计器登记的处理方法
        static void Raise(Control control, string method, EventArgs e)
        {
            // Calling OnMouseUp, OnKeyUp and the like this way fires the control's event, and so
            // the form's handlers, without real input or focus.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Path.GetTempFileName creates an empty file, which is then overwritten with text. The
        /// tests take a visible editor to mean the file has been loaded.
        /// </summary>
        static FileContentViewForm Open(string text, string word)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            FileContentViewForm form = new FileContentViewForm(new FileInfo(path), word);
            form.Show();
            Pump(() => Get<RichTextBox>(form, "editor").Visible);
            return form;
        }

        /// <summary>
        /// A range counts as lit only when it has white text on an OrangeRed background. Comparing
        /// ToArgb makes named and numeric colours equal. Selecting moves the caret, so read
        /// SelectionStart before calling this.
        /// </summary>
        static bool Lit(RichTextBox editor, int start, int length)
        {
            editor.Select(start, length);
            return editor.SelectionColor.ToArgb() == Color.White.ToArgb() && editor.SelectionBackColor.ToArgb() == Color.OrangeRed.ToArgb();
        }

        /// <summary>
        /// Only the text colour is checked, so the background is ignored.
        /// </summary>
        static bool Black(RichTextBox editor, int start, int length)
        {
            editor.Select(start, length);
            return editor.SelectionColor.ToArgb() == Color.Black.ToArgb();
        }

        [Fact]
        public void OpensFileWithWord()
        {
            // The form is built here instead of in Open so that the VisibleChanged handler is
            // attached before Show.
            string path = Path.GetTempFileName();
            // This mixes CRLF and LF endings and has no final newline. The editor is expected to
            // hold first\nsecond\nlast\n.
            File.WriteAllText(path, "first\r\nsecond\nlast");
            using (FileContentViewForm form = new FileContentViewForm(new FileInfo(path), "second"))
            {
                RichTextBox editor = Get<RichTextBox>(form, "editor");
                // 编辑框显示时文件已读完，应已关闭、可以再写
                IOException locked = null;
                // Writing to the file throws IOException while the form still holds it open. The
                // exception is kept and must be null at the end.
                editor.VisibleChanged += (s, e) =>
                {
                    try
                    {
                        File.WriteAllText(path, "");
                    }
                    catch (IOException ex)
                    {
                        locked = ex;
                    }
                };
                form.Show();
                Pump(() => editor.Visible);
                Assert.Equal(new FileInfo(path).FullName, form.Text);
                Assert.Equal("second", Get<TextBox>(form, "tb_word").Text);
                Assert.True(editor.Visible);
                Assert.Equal("first\nsecond\nlast\n", editor.Text);
                Assert.Null(locked);
            }
        }

        [Fact]
        public void HighlightsEveryHitOnOpen()
        {
            // In "aaa b aa" the word "aa" is found at 0 and 6. Index 2 stays black, which rules
            // out an overlapping hit at 1. The first hit is selected, so previous is disabled and
            // next is enabled.
            using (FileContentViewForm form = Open("aaa b aa\n", "aa"))
            {
                RichTextBox editor = Get<RichTextBox>(form, "editor");
                Assert.Equal(0, editor.SelectionStart);
                Assert.Equal(2, editor.SelectionLength);
                Assert.False(Get<Button>(form, "btn_prev").Enabled);
                Assert.True(Get<Button>(form, "btn_next").Enabled);
                Assert.True(Lit(editor, 0, 2));
                Assert.True(Black(editor, 2, 1));
                Assert.True(Lit(editor, 6, 2));
            }
            // With a single hit there is nowhere to move, so next is disabled too.
            using (FileContentViewForm form = Open("a b\n", "b"))
            {
                Assert.True(Lit(Get<RichTextBox>(form, "editor"), 2, 1));
                Assert.False(Get<Button>(form, "btn_next").Enabled);
            }
            // A word made of one space is expected to highlight nothing.
            using (FileContentViewForm form = Open("a b\n", " "))
            {
                Assert.True(Black(Get<RichTextBox>(form, "editor"), 0, 3));
            }
        }

        [Fact]
        public void NextAndPreviousStepThroughHits()
        {
            // Hits of "ab" start at 2, 5 and 8. Each click moves one hit. Next is disabled at 8
            // and previous at 2.
            using (FileContentViewForm form = Open("x ab ab ab\n", "ab"))
            {
                RichTextBox editor = Get<RichTextBox>(form, "editor");
                Button prev = Get<Button>(form, "btn_prev");
                Button next = Get<Button>(form, "btn_next");
                next.PerformClick();
                Assert.Equal(5, editor.SelectionStart);
                Assert.True(prev.Enabled && next.Enabled);
                next.PerformClick();
                Assert.Equal(8, editor.SelectionStart);
                Assert.Equal(2, editor.SelectionLength);
                Assert.False(next.Enabled);
                prev.PerformClick();
                Assert.Equal(5, editor.SelectionStart);
                Assert.True(next.Enabled);
                prev.PerformClick();
                Assert.Equal(2, editor.SelectionStart);
                Assert.False(prev.Enabled);
            }
        }

        [Fact]
        public void FindsAnotherWord()
        {
            using (FileContentViewForm form = Open("one two two\n", "one"))
            {
                RichTextBox editor = Get<RichTextBox>(form, "editor");
                TextBox box = Get<TextBox>(form, "tb_word");
                Button find = Get<Button>(form, "btn_find");
                Button next = Get<Button>(form, "btn_next");
                // Find is disabled while the box holds the word already searched and is enabled
                // once the text differs.
                Assert.False(find.Enabled);
                box.Text = "two";
                Assert.True(find.Enabled);
                box.Text = "one";
                Assert.False(find.Enabled);
                box.Text = "two";
                // For "two" the hits are 4 and 8. The first is selected, the old "one" highlight
                // at 0 is cleared and next is enabled.
                find.PerformClick();
                Assert.Equal(4, editor.SelectionStart);
                Assert.Equal(3, editor.SelectionLength);
                Assert.False(find.Enabled);
                Assert.True(next.Enabled);
                Assert.True(Black(editor, 0, 3));
                Assert.True(Lit(editor, 4, 3));
                Assert.True(Lit(editor, 8, 3));
                box.Text = "one";
                find.PerformClick();
                Assert.False(next.Enabled);
                Assert.True(Black(editor, 4, 7));
                // An empty word leaves the previous "one" highlight in place.
                box.Text = "";
                find.PerformClick();
                Assert.True(Lit(editor, 0, 3));
                // 找不到的词：不抛错，高亮清除
                box.Text = "six";
                find.PerformClick();
                Assert.True(Black(editor, 0, 3));
            }
        }

        [Fact]
        public void HighlightsMouseSelectionAfterDelay()
        {
            using (FileContentViewForm form = Open("ab cd ab cd\n", "a"))
            {
                RichTextBox editor = Get<RichTextBox>(form, "editor");
                editor.Select(3, 2);
                // A mouse down straight after the mouse up is expected to cancel the pending
                // highlight, so "cd" at 9 is still black after the wait. The test relies on the
                // delay being shorter than 400 ms.
                Raise(editor, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Raise(editor, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                editor.Select(3, 2);
                Pump(() => false, 400);
                Assert.True(Black(editor, 9, 2));
                // A mouse up with no following mouse down highlights every "cd", at 3 and 9, and
                // clears the highlight of "a", so 0 turns black.
                editor.Select(9, 2);
                Raise(editor, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Pump(() => false, 400);
                Assert.True(Black(editor, 0, 2));
                Assert.True(Lit(editor, 3, 2));
                Assert.True(Lit(editor, 9, 2));
                // 上一个从选中的那一处走，按选中的词的长度
                Get<Button>(form, "btn_prev").PerformClick();
                Assert.Equal(3, editor.SelectionStart);
                Assert.Equal(2, editor.SelectionLength);
            }
        }

        [Fact]
        public void ShowsCaretRowAndColumn()
        {
            // Index 5 falls after "cd" on the second line, so it shows row 2, column 3. Index 1
            // shows row 1, column 2. Both counts start at one, and key and mouse events both
            // update the label.
            using (FileContentViewForm form = Open("ab\ncdef\n", "ab"))
            {
                RichTextBox editor = Get<RichTextBox>(form, "editor");
                ToolStripStatusLabel label = Get<ToolStripStatusLabel>(form, "pos_label");
                editor.Select(5, 0);
                Raise(editor, "OnKeyUp", new KeyEventArgs(Keys.Right));
                Assert.Equal("行：2，列：3", label.Text);
                editor.Select(1, 0);
                Raise(editor, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal("行：1，列：2", label.Text);
            }
        }

        [Fact]
        public void SizesPositionLabelWithForm()
        {
            using (FileContentViewForm form = Open("ab\n", "ab"))
            {
                // After a resize the label is expected to be the form width minus 220 pixels.
                form.Width = 700;
                Assert.Equal(form.Size.Width - 220, Get<ToolStripStatusLabel>(form, "pos_label").Width);
            }
        }
    }
}
