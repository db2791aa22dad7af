/*
 * Shows a text file's content in a RichTextBox and highlights every occurrence of a search word,
 * with Previous and Next buttons stepping between hits. On Load the file is read on the UI thread
 * through a queued BeginInvoke, then ShowFindWord paints each hit and records its offset in
 * indexList. The Find button and a mouse selection both feed a new key back through
 * ClearSelectTextBack and ShowFindWord. word, indexList and currIndex are shared state: currIndex
 * indexes indexList, and word.Length is the selection length used when stepping. A status bar
 * label shows the caret's line and column after each key or mouse release.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace FastSearch
{
    public partial class FileContentViewForm : Form
    {
        /// <summary>
        /// Source file; when it is null, as with the parameterless constructor, Load leaves the
        /// editor empty and hidden.
        /// </summary>
        FileInfo file;
        /// <summary>
        /// The key currently highlighted; its length is used to select hits when stepping, and Find
        /// is enabled only while the text box differs from it.
        /// </summary>
        string word = "";
        /// <summary>
        /// Position in indexList of the current hit, 0 when there are no hits.
        /// </summary>
        int currIndex = 0;
        /// <summary>
        /// Set on mouse release and cleared on mouse press; the delayed worker in ShowSelectText
        /// acts only if it is still set after 100 ms.
        /// </summary>
        bool selectCut = false;
        /// <summary>
        /// Start offsets in editor.Text of each hit, in ascending order.
        /// </summary>
        List<int> indexList = new List<int>();
        public FileContentViewForm()
        {
            InitializeComponent();
        }
        /// <param name="file">文件</param>
        /// <param name="key">查找的词</param>
        public FileContentViewForm(FileInfo file, string key):this()
        {
            // Chaining to this() builds the controls first; the values are only stored here and
            // used when Load fires.
            this.file = file;
            this.word = key;
        }

        private void FileContentViewForm_Load(object sender, EventArgs e)
        {
            changeSize();
            if (this.file != null)
            {
                this.Text = this.file.FullName;
                // Setting the text fires tb_word_TextChanged, which leaves Find disabled because
                // the text equals word.
                this.tb_word.Text = word;
                this.LoadFileContent();
            }
        }
        /// <summary>
        /// 加载文件内容
        /// </summary>
        public void LoadFileContent()
        {
            // Runs after Load returns, so the form appears first and the file is read on the
            // UI thread afterwards. A file that cannot be read is caught inside the delegate,
            // where it throws.
            editor.BeginInvoke(new MethodInvoker(()=>
            {
                try
                {
                    editor.Visible = false;
                    FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                    StreamReader reader = new StreamReader(fs, Encoding.UTF8);
                    string str = null;
                    editor.Text = "";
                    StringBuilder txtBuilder = new StringBuilder();
                    // ReadLine strips each line ending and AppendLine adds Environment.NewLine, so
                    // every line, the last included, ends with the same newline.
                    while ((str = reader.ReadLine()) != null)
                    {
                        txtBuilder.AppendLine(str);
                    }
                    // 关闭文件，不再占用
                    reader.Close();
                    editor.AppendText(txtBuilder.ToString());
                    editor.Visible = true;
                    // Highlighting runs only after the text is in place, since ShowFindWord
                    // searches editor.Text.
                    this.ShowFindWord(word);
                }catch{}
            }));
            
        }
        /// <summary>
        /// 高亮显示查找处
        /// </summary>
        /// <param name="key"></param>
        public void ShowFindWord(string key,int defIndex=-1)
        {
            // A blank key or empty content returns without touching highlights, indexList or the
            // buttons.
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Searching the control's own Text keeps offsets in the same units as
                // SelectionStart.
                string content = this.editor.Text;
                if (!string.IsNullOrWhiteSpace(content))
                {
                    //清空索引数据
                    indexList.Clear();
                    // 上一个/下一个按现在高亮的词的长度选中；查找按钮随之比较
                    this.word = key;
                    this.btn_find.Enabled = tb_word.Text != key;
                    // IndexOf(string) is case-sensitive and culture-aware; each later search
                    // starts past the end of the previous hit, so hits never overlap: in "aaaa"
                    // the key "aa" is found at 0 and 2 only.
                    int index = content.IndexOf(key);
                    int firstIndex = index;
                    while (index != -1)
                    {
                        //添加索引数据
                        indexList.Add(index);
                        // Each hit is painted by selecting it and setting the selection colours;
                        // the selection is moved again afterwards.
                        this.editor.SelectionStart = index;
                        this.editor.SelectionLength = key.Length;
                        this.editor.SelectionBackColor = Color.OrangeRed;
                        this.editor.SelectionColor = Color.White;
                        index = content.IndexOf(key,index+key.Length);
                    }
                    // 鼠标选中的那一处（defIndex）为当前处，否则是第一处
                    currIndex = Math.Max(0, indexList.IndexOf(defIndex));
                    // 没有找到时不动选区
                    if (firstIndex != -1)
                    {
                        if (defIndex == -1)
                        {
                            int line = editor.GetLineFromCharIndex(firstIndex);
                            if (line > 10)
                            {
                                line = line - 10;
                                index = editor.GetFirstCharIndexFromLine(line);
                                editor.SelectionStart = index;
                                editor.SelectionLength = 0;
                                editor.ScrollToCaret();
                            }
                        }
                        // The first hit, or the clicked one, ends up selected.
                        editor.SelectionStart = (defIndex == -1 ? firstIndex : defIndex);
                        editor.SelectionLength = key.Length;
                    }
                    // Previous and Next are on only when there is a hit before or after the
                    // current one.
                    this.btn_prev.Enabled = currIndex > 0;
                    // Example: hits at 5, 40 and 90 with defIndex 40 give currIndex 1, so both
                    // buttons are on; with no hits Count - 1 is -1, so both are off.
                    this.btn_next.Enabled = currIndex < indexList.Count - 1;
                }
            }
        }
        //查找重新指定的关键字
        private void btn_find_Click(object sender, EventArgs e)
        {
            string key = tb_word.Text;
            // An empty key, or one already highlighted, does nothing.
            if (key != ""&&key!=this.word)
            {
                // Takes the character at the top-left of the visible area and moves to the start
                // of the following line; ClearSelectTextBack parks the caret there after removing
                // every highlight.
                int topIndex = editor.GetCharIndexFromPosition(new Point(0, 0));
                topIndex = editor.GetFirstCharIndexFromLine(editor.GetLineFromCharIndex(topIndex) + 1);
                ClearSelectTextBack(topIndex);
                this.word = key;
                btn_find.Enabled = false;
                // defIndex stays -1, so the first hit becomes current and the view may scroll to
                // it.
                this.ShowFindWord(word);
            }
        }
        /// <summary>
        /// 清除高亮
        /// </summary>
        /// <param name="index"></param>
        private void ClearSelectTextBack(int index = -1)
        {
            // Selecting the whole text resets every highlight at once.
            this.editor.SelectionStart = 0;
            this.editor.SelectionLength = this.editor.TextLength;
            this.editor.SelectionBackColor = Color.Transparent;
            this.editor.SelectionColor = Color.Black;
            // Without an index the whole text stays selected; callers that pass none reselect
            // afterwards through ShowFindWord.
            if (index != -1)
            {
                this.editor.SelectionStart = index;
                this.editor.SelectionLength = 0; 
            }
        }
        private void tb_word_TextChanged(object sender, EventArgs e)
        {
            string key = tb_word.Text;
            // An empty box also enables Find, but btn_find_Click ignores an empty key.
            btn_find.Enabled = key != word;
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            if (currIndex < this.indexList.Count - 1)
            {
                currIndex++;
                this.editor.SelectionStart = this.indexList[currIndex];
                this.editor.SelectionLength = word.Length;
                // Focus is needed because the editor hides its selection while unfocused by
                // default.
                this.editor.Focus();
            }
            // Example: with 3 hits, moving from 1 to 2 disables Next and enables Previous.
            if (currIndex >= this.indexList.Count - 1)
            {
                this.btn_next.Enabled = false;
            }
            if (currIndex > 0)
            {
                this.btn_prev.Enabled = true;
            }
        }

        private void btn_prev_Click(object sender, EventArgs e)
        {
            // Mirror of btn_next_Click: with 3 hits, moving from 1 to 0 disables Previous and
            // enables Next.
            if (currIndex > 0)
            {
                currIndex--;
                this.editor.SelectionStart = this.indexList[currIndex];
                this.editor.SelectionLength = word.Length;
                this.editor.Focus();
            }
            if (currIndex <= 0)
            {
                this.btn_prev.Enabled = false;
            }
            if (currIndex < this.indexList.Count - 1)
            {
                this.btn_next.Enabled = true;
            }
        }

        private void editor_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void editor_MouseDown(object sender, MouseEventArgs e)
        {
            // A new press cancels the lookup queued by the previous release if it has not yet run.
            selectCut = false;
        }

        private void editor_MouseUp(object sender, MouseEventArgs e)
        {
            this.selectCut = true;
            ShowSelectText();
            Ranks();
        }
        //显示选中的文本
        private void ShowSelectText()
        {
            ThreadPool.QueueUserWorkItem(e=>
            {
                // After the wait the flag is checked and cleared, so one queued worker acts per
                // release; the editor is touched only through BeginInvoke on the UI thread, and
                // exceptions from that call are swallowed.
                System.Threading.Thread.Sleep(100);
                if (selectCut == true)
                {
                    try
                    {
                        this.selectCut = false;
                        this.editor.BeginInvoke(new MethodInvoker(() =>
                        {
                            // The selected text becomes the new key and its start is passed as
                            // defIndex, so the clicked hit is current and ShowFindWord does not
                            // scroll.
                            string selText = editor.SelectedText;
                            int index = editor.SelectionStart;
                            if (selText != "")
                            {
                                // The line after the top visible one is recorded before
                                // highlighting, and the caret is put back there afterwards with no
                                // selection.
                                int topIndex = editor.GetCharIndexFromPosition(new Point(0, 0));
                                topIndex = editor.GetFirstCharIndexFromLine(editor.GetLineFromCharIndex(topIndex) + 1);
                                ClearSelectTextBack();
                                ShowFindWord(selText,index);
                                editor.SelectionStart = topIndex;
                                editor.SelectionLength = 0;
                            }
                        }));
                    }
                    catch { }
                }
            });
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            // Opens a fixed web address with the system's default handler.
            System.Diagnostics.Process.Start("http://video.example");
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://blog.example");
        }

        private void editor_KeyUp(object sender, KeyEventArgs e)
        {
            // Refreshes the line and column label after each key release.
            Ranks();
        }
        private void Ranks()
        {
            // Row and column are 1-based: a line starting at offset 120 with SelectionStart 124
            // shows column 5; with a selection, its start is used.
            int charindex= this.editor.GetFirstCharIndexOfCurrentLine();
            int row=this.editor.GetLineFromCharIndex(charindex) + 1;
            int col = this.editor.SelectionStart - charindex + 1;
            this.pos_label.Text = string.Format("行：{0}，列：{1}", row.ToString(), col.ToString());
        }
        private void FileContentViewForm_ClientSizeChanged(object sender, EventArgs e)
        {
            // ClientSizeChanged and ResizeEnd both resize the label, so it follows maximize as
            // well as drag resizes.
            changeSize();
        }
        private void changeSize()
        {
            // The label takes the form width minus 220, leaving room for the two fixed link labels
            // of 80 and 70; a form 820 wide gives 600.
            this.pos_label.Size = new Size(this.Size.Width - 220, 15);
        }

        private void FileContentViewForm_ResizeEnd(object sender, EventArgs e)
        {
            changeSize();
        }



    }
}
