/*
 * Command-line entry point that takes a mode and a path. CON opens a console in the path's folder,
 * MEM copies the folder path to the clipboard and confirms it, and EXE asks for a command and runs
 * it against the path. All visible text comes from key=value lines in lang\idioma.txt under the
 * startup folder, which is loaded once before any mode runs. An unknown mode, no arguments, or an
 * exception inside a mode shows the help text instead.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace ConsoleNRoute
{
    class Program
    {
        protected static string[] archivo_lenguaje;

        /// <summary>
        /// Clipboard and MessageBox need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Must run first, because cadena and ayuda read the lines it loads.
            cargar();

            if ( args.Count() > 0 )
            {
                switch (args[0])
                {
                    case "CON":
                    {
                        string ruta_con = string.Empty;
                        // A missing second argument, or a path that cannot be resolved, throws
                        // here and falls through to the help box.
                        try
                        { 
                            ruta_con = TratamientoRuta.SanitizarRuta(args[1], false);
                            Procesos.AbreConsolaRuta(ruta_con);
                        }
                        catch
                        {
                            ayuda();
                        }
                    } break;

                    case "MEM":
                    {
                        string ruta_mem = string.Empty;
                        try
                        {
                            ruta_mem = TratamientoRuta.SanitizarRuta(args[1], false);
                            Procesos.CopiaMemoriaRuta(ruta_mem);

                            MessageBox.Show(cadena("TEXTO_RUTA_COPIADA_A_MEMORIA") + Environment.NewLine + Environment.NewLine + ruta_mem, cadena("ASUNTO_RUTA_COPIADA_A_MEMORIA"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch ( Exception e )
                        {
                            ayuda();
                        }
                    } break;

                    case "EXE":
                    {
                        string ruta_exe = string.Empty;
                        try
                        {
                            // true keeps a file path as given instead of reducing it to its
                            // folder, so %RUTA% can name the file itself.
                            ruta_exe = TratamientoRuta.SanitizarRuta(args[1], true);

                            // InputBox returns an empty string on cancel or blank input, and in
                            // that case nothing is run.
                            string proceso = Microsoft.VisualBasic.Interaction.InputBox(cadena("TEXTO_EJECUTAR_PROCESO"), cadena("ASUNTO_EJECUTAR_PROCESO"), String.Empty, -1, -1);

                            if (!string.IsNullOrEmpty(proceso))
                                Procesos.EjecutaEnRuta(proceso, ruta_exe);
                        }
                        catch ( Exception e )
                        {
                            ayuda();
                        }
                    } break;

                    default:
                    {
                        ayuda();
                        break;
                    }
                }
            }
            else
            {
                ayuda();
            }
         }

        protected static void cargar()
        {

            archivo_lenguaje = File.ReadAllLines(Application.StartupPath + "\\lang\\idioma.txt");
        }

        protected static string cadena(string cadena)
        {
            try
            {
                // Takes the first line starting with key= and removes every occurrence of key=
                // from it, e.g. ASUNTO_AYUDA=Ayuda yields Ayuda. A missing key makes First throw,
                // so an empty string is returned.
                return archivo_lenguaje.Where(x => x.StartsWith(cadena + "=")).First().Replace(cadena + "=", "");
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Joins the twelve TEXTO_AYUDA keys one per line under the ASUNTO_AYUDA title; a missing
        /// key leaves a blank line.
        /// </summary>
        protected static void ayuda()
        {
            MessageBox.Show(cadena("TEXTO_AYUDA_01") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_02") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_03") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_04") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_05") + Environment.NewLine + 
                            cadena("TEXTO_AYUDA_06") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_07") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_08") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_09") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_10") + Environment.NewLine +
                            cadena("TEXTO_AYUDA_11") + Environment.NewLine + 
                            cadena("TEXTO_AYUDA_12") + Environment.NewLine, 
                                cadena("ASUNTO_AYUDA"), MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
    }
}
