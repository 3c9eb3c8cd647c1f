/*
 * Builds the paths of Rapport.exe and Etape2.exe in the startup directory and passes both to
 * UtilPOP.ControlIntegrite.CalculVersion, returning its result. If that call throws, the error is
 * shown in a blocking message box and null is returned.
 */
using System;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
	public class ControleCnamPreface
	{
		public static string CalcCtlCNAM()
		{
			int num = 0;
			string[] array = new string[2];
			string result = null;
			// The order of these two files may affect the computed value.
			array[num++] = Directories.Demarrage + "Rapport.exe";
			array[num++] = Directories.Demarrage + "Etape2.exe";
			try
			{
				result = UtilPOP.ControlIntegrite.CalculVersion(array);
			}
			catch (Exception ex)
			{
				string text = "Erreur lors du calcul du contrôle d'intégrité." + Environment.NewLine;
				text += "L'application Etape 1 ne peut donc fonctionner. Vous devez contacter l'administrateur de votre serveur afin de mettre à jour l'application.";
				text = text + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(text, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Null here means the calculation threw, so callers must handle a null result.
			return result;
		}
	}
}
