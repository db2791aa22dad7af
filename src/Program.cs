/*
 * Starts the message loop on a viewer form that opens the file path in args[0] and looks up the
 * word in args[1].
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FastSearch
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：FastSearch 文件路径 查找的词
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new FileContentViewForm(new FileInfo(args[0]), args[1]));
        }
    }
}
