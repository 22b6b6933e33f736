/*
 * Turns a command-line path argument into an absolute path, reducing a file to its containing
 * folder unless the caller asks to keep the full path.
 */
using System;
using System.IO;

namespace ConsoleNRoute
{
    class TratamientoRuta
    {
        public static string SanitizarRuta(string ruta, bool rutacompleta)
        {
            try
            {
                // A trailing double quote is dropped, e.g. C:\Dir" becomes C:\Dir.
                if ( ruta.EndsWith("\"") )
                    ruta = ruta.Substring(0, ruta.Length-1);

                // Only when rutacompleta is false does EsDirectorio run; it needs the path to
                // exist. A file path like C:\a\b.txt becomes C:\a, and failures are rethrown
                // wrapped as SanitizarRuta.Exception.
                if (!rutacompleta && !EsDirectorio(ruta))
                {
                    var fichero = new FileInfo(ruta);
                    ruta = fichero.Directory.ToString();
                }
            }
            catch ( Exception e )
            {
                throw new Exception("SanitizarRuta.Exception", e);
            }

            return Path.GetFullPath(ruta);
        }

        public static bool EsDirectorio(string ruta)
        {
            FileAttributes atributos = File.GetAttributes(ruta);

            return (atributos & FileAttributes.Directory) == FileAttributes.Directory;
        }
    }
}
