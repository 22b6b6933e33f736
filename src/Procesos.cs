/*
 * Runs shell actions on a filesystem path: it opens a command prompt that stays open in that path,
 * copies the path to the clipboard, or runs a user command through CMD with the path substituted
 * in and copies the output to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace ConsoleNRoute
{
    class Procesos
    {
        public static void AbreConsolaRuta(string ruta)
        {
            // /K keeps the window open after the cd, /d lets cd also change drive, and the quotes
            // keep a path with spaces as one argument.
            Process.Start("CMD.exe", "/K cd /d \"" + ruta + "\"");
        }

        public static void CopiaMemoriaRuta(string ruta)
        {
            Clipboard.SetData(DataFormats.Text, ruta);
        }

        protected static Encoding iso_8859_1 = Encoding.GetEncoding("iso-8859-1");
        public static void EjecutaEnRuta(string proceso, string ruta)
        {
            Process process = new Process();
            // /C makes CMD exit after the command, and every %RUTA% is replaced by the quoted
            // path, e.g. dir %RUTA% with C:\Temp becomes dir "C:\Temp".
            ProcessStartInfo startInfo = new ProcessStartInfo("CMD.exe", "/C " + proceso.Replace("%RUTA%", "\"" + ruta + "\""));

            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            // Redirecting the output streams requires UseShellExecute to be false.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            process.StartInfo = startInfo;
            process.EnableRaisingEvents = true;
            
            process.Start();
            List<string> lst_resultados = new List<string>();

            // Standard output is read to its end before standard error, so the clipboard lists all
            // output lines first, then all error lines.
            while (!process.StandardOutput.EndOfStream)
                lst_resultados.Add(process.StandardOutput.ReadLine());

            while (!process.StandardError.EndOfStream)
                lst_resultados.Add(process.StandardError.ReadLine());

            process.WaitForExit();

            StringBuilder resultados = new StringBuilder();
            foreach (string resultado in lst_resultados)
                resultados.Append(resultado + Environment.NewLine);

            Clipboard.SetData(DataFormats.Text, resultados.ToString());
        }
    }
}
