/*
 * Runs MainForm with the command-line arguments, but returns without starting it when
 * pub.checkmyappcount reports above one.
 */
using System;
using System.Windows.Forms;

namespace wmChecknumber
{
	static class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[MTAThread]
		static void Main(string[] args)
		{
            if (pub.checkmyappcount(pub.GetAppname())>1)
            {
                return;
            }

			Application.Run(new MainForm(args));
		}
	}
}
