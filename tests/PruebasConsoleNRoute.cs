/*
 * Tests start the built ConsoleNRoute.exe under mono as a child process and drive its windows with
 * xdotool, and also call TratamientoRuta and Procesos directly. Every test shares one temporary
 * folder holding f.txt, which the static constructor prepares. Clipboard reads go through EnSta,
 * so they run on an STA thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ConsoleNRoute
{
    public class PruebasConsoleNRoute
    {
        /// <summary>
        /// The folder is created during type initialization, so it exists before any test runs. Its
        /// fixed name means repeated runs reuse it.
        /// </summary>
        static readonly string carpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ConsoleNRoute prueba")).FullName;
        static readonly string fichero = Path.Combine(carpeta, "f.txt");

        static PruebasConsoleNRoute()
        {
            // This runs after the static field initializers, so fichero is already set. It
            // overwrites the file on each run.
            File.WriteAllText(fichero, "hola");
        }

        // El programa arrancado como lo hace el usuario: mono ConsoleNRoute.exe <argumentos>
        static Process Arranca(string argumentos)
        {
            string programa = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConsoleNRoute.exe");
            // The program path is quoted so that a path with spaces stays one argument. Standard
            // input and output are redirected for the CON test.
            return Process.Start(new ProcessStartInfo("mono", "\"" + programa + "\" " + argumentos) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        }

        static int Xdotool(string argumentos)
        {
            // timeout stops xdotool after 20 seconds, so a window that never appears under --sync
            // gives a nonzero exit code instead of hanging the test.
            Process xdotool = Process.Start("timeout", "20 xdotool " + argumentos);
            xdotool.WaitForExit();
            return xdotool.ExitCode;
        }

        /// <summary>
        /// Windows Forms clipboard calls need a single-threaded apartment. This runs accion on a
        /// new STA thread, waits for it, and returns its result.
        /// </summary>
        static string EnSta(Func<string> accion)
        {
            string resultado = null;
            Thread hilo = new Thread(() => resultado = accion());
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            hilo.Join();
            return resultado;
        }

        [Theory]
        [InlineData("")]
        [InlineData("MEM")]
        [InlineData("XYZ /tmp")]
        [InlineData("CON /no/existe")]
        public void Ayuda(string argumentos)
        {
            // Each case expects the window titled "ConsoleNRoute - Ayuda": no arguments, a verb
            // without a path, an unknown verb, and a missing path. Return must close it, and the
            // program must then exit within 10 seconds.
            Process programa = Arranca(argumentos);
            Assert.Equal(0, Xdotool("search --sync --name \"^ConsoleNRoute - Ayuda$\" key Return"));
            Assert.True(programa.WaitForExit(10000));
        }

        [Fact]
        public void MEM_copia_la_carpeta_del_fichero()
        {
            Process programa = Arranca("MEM \"" + fichero + "\"");
            // The test waits for the confirmation window before reading the clipboard, so the copy
            // has already happened.
            Assert.Equal(0, Xdotool("search --sync --name \"^Ruta copiada$\""));
            string texto = EnSta(Clipboard.GetText);
            Xdotool("search --name \"^Ruta copiada$\" key Return");
            Assert.True(programa.WaitForExit(10000));
            Assert.Equal(carpeta, texto);
        }

        [Fact]
        public void CON_abre_consola_en_la_carpeta_del_fichero()
        {
            Process programa = Arranca("CON \"" + fichero + "\"");
            // The opened console reads commands from the redirected stdin. Closing stdin ends it,
            // and the first line it prints must be the file's folder.
            programa.StandardInput.WriteLine("pwd");
            programa.StandardInput.Close();
            Assert.Equal(carpeta, programa.StandardOutput.ReadLine());
        }

        [Fact]
        public void EXE_copia_salida_y_errores()
        {
            string ruta = TratamientoRuta.SanitizarRuta(carpeta, true);
            // %RUTA% is expected to become the folder, and the clipboard should hold the command's
            // output followed by its error text.
            string texto = EnSta(() => { Procesos.EjecutaEnRuta("ls %RUTA% && echo error >&2", ruta); return Clipboard.GetText(); });
            Assert.Equal("f.txt" + Environment.NewLine + "error" + Environment.NewLine, texto);
        }

        [Fact]
        public void SanitizarRuta_reglas()
        {
            // A trailing quote is removed. With false, a file gives its folder and a missing path
            // throws; with true, a file path is kept and a missing path is made absolute against
            // the current directory.
            Assert.Equal(carpeta, TratamientoRuta.SanitizarRuta(carpeta + "\"", false));
            Assert.Equal(carpeta, TratamientoRuta.SanitizarRuta(fichero, false));
            Assert.Equal(fichero, TratamientoRuta.SanitizarRuta(fichero, true));
            Assert.Throws<Exception>(() => TratamientoRuta.SanitizarRuta("no existe", false));
            Assert.Equal(Path.Combine(Environment.CurrentDirectory, "no existe"), TratamientoRuta.SanitizarRuta("no existe", true));
        }
    }
}
