// Stand-in for .NET Framework's Microsoft.VisualBasic.dll, which Mono on Linux lacks:
// only Interaction.InputBox, the one member ConsoleNRoute calls.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    /// <summary>
    /// Modal prompt that returns the typed text on OK, else an empty string; unlike Visual Basic's
    /// InputBox, positions are pixels, not twips, and no argument is optional.
    /// </summary>
    public class Interaction
    {
        public static string InputBox(string Prompt, string Title, string DefaultResponse, int XPos, int YPos)
        {
            using (Form formulario = new Form())
            {
                TextBox texto = new TextBox { Text = DefaultResponse, Bounds = new Rectangle(10, 80, 380, 20) };
                Button aceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Bounds = new Rectangle(315, 10, 75, 23) };
                Button cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(315, 40, 75, 23) };

                formulario.Text = Title;
                formulario.ClientSize = new Size(400, 110);
                formulario.FormBorderStyle = FormBorderStyle.FixedDialog;
                formulario.MinimizeBox = formulario.MaximizeBox = false;
                formulario.StartPosition = (XPos == -1 && YPos == -1) ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
                formulario.Location = new Point(XPos, YPos);
                formulario.Controls.AddRange(new Control[] { new Label { Text = Prompt, Bounds = new Rectangle(10, 10, 300, 65) }, texto, aceptar, cancelar });
                formulario.AcceptButton = aceptar;
                formulario.CancelButton = cancelar;

                return formulario.ShowDialog() == DialogResult.OK ? texto.Text : "";
            }
        }
    }
}
