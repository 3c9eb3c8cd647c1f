/*
 * Asks a regional HTTP server for the month of the last regional validation for one establishment,
 * year and period limit, and returns that month as an int. The request URL comes from one of three
 * templates chosen by an app setting. Proxy use is decided by a client configuration loaded from
 * disk. The reply is read as text lines: a status line, then a key=value line. On any error a
 * warning box is shown, the shared Moteur.MoisDerniereValidationRegion is set to -1 and the
 * exception is rethrown, and the response, stream and reader are closed in every case.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using PRyNfW6mjuaTGj2S0j;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Consolidation
{
    public class ValidationRegion
    {
        #region Methods
        /// <summary>
        /// Interroge le serveur régional pour connaître le mois de la dernière validation.
        /// </summary>
        /// <param name="finess">
        /// FINESS de l'établissement.
        /// </param>
        /// <param name="annee">
        /// Année recherchée.
        /// </param>
        /// <param name="limitperiode">
        /// Période limite.
        /// </param>
        /// <returns>
        /// int
        /// </returns>
        public static int RecherchePeriodeDerniereValidationRegion(string finess, string annee, string limitperiode)
        {
            // Stays -1 when the status line matches but the second line lacks the expected key, so
            // callers must read -1 as "no month found".
            int mois = -1;
            System.IO.Stream stream = null;
            StreamReader fichier = null;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            string url = string.Empty;

            try
            {
                // The setting is upper-cased before each comparison, so its case does not matter;
                // a missing key gives null, ToUpper then throws and control goes to the catch
                // block.
                string configValue = ConfigurationManager.AppSettings[x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168692)];
                if (configValue.ToUpper() == x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168732))
                {
                    // The three arguments fill the template in the order finess, annee,
                    // limitperiode; the same order is used for every template.
                    url = string.Format(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(174468), finess, annee, limitperiode);
                }
                else if (configValue.ToUpper() == x2e4SAFyXo7xT4t2H1.x18ZyIKtY(168850))
                {
                    url = string.Format(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(174726), finess, annee, limitperiode);
                }
                else
                {
                    // Any setting value other than the two tested above uses this template.
                    url = string.Format(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(174984), finess, annee, limitperiode);
                }
                // Configuration du proxy

                ePOP3.EPOPClientConfiguration Configuration = new ePOP3.EPOPClientConfiguration();
                // Must be loaded before the request is built, because UseProxy and the proxy
                // fields decide how the request is sent.
                Configuration.LoadFromFile();

                request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                // -1 means no timeout, so a server that never answers blocks the caller
                // indefinitely.
                request.Timeout = -1;
                request.Method = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175238);
                request.Headers[x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175250)] = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175282);
                request.ContentType = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175306);
                if (Configuration.UseProxy)
                {
                    request.Proxy = ePOP3.Tools.Library.CreateProxy(Configuration.UseProxy, Configuration.ProxyHost, Configuration.ProxyPort,
                                                                    Configuration.UseProxyAutentification,
                                                                    Configuration.ProxyUser, Configuration.ProxyPassword);
                }
                else
                {
                    // Without a proxy, the current Windows user's default credentials are sent
                    // instead.
                    request.Credentials = CredentialCache.DefaultCredentials;
                }
                response = (HttpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();
                fichier = new StreamReader(stream, Encoding.Default);
                // An empty reply makes ReadLine return null, and Trim then throws into the catch
                // block.
                string ligne = fichier.ReadLine();
                if (ligne.Trim().ToUpper() == x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175376))
                {
                    ligne = fichier.ReadLine();
                    if (ligne.Trim().ToLower().Contains(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175384)))
                    {
                        // The month is everything after the first '=': for "key=7", IndexOf('=')
                        // is 3, Substring(4) is "7" and mois becomes 7; with no '=', IndexOf gives
                        // -1 and the whole line is parsed, which fails and throws.
                        if (!Int32.TryParse(ligne.Substring(ligne.IndexOf('=') + 1), out mois))
                        {
                            throw new Exception(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175400));
                        }
                    }
                }
                else
                {
                    // When the status line does not match, the next line of the reply is appended
                    // to the error text.
                    throw new Exception(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175528) + fichier.ReadLine());
                }
            }
            catch (Exception e)
            {
                // The exception's own message is not shown here; the shared month is reset before
                // the exception propagates to the caller.
                MessageBox.Show(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175662), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(175802), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Moteur.MoisDerniereValidationRegion = -1;
                throw e;
            }
            finally
            {
                // Each object is closed only if it was created, since a failure can happen before
                // the request, response or reader exists.
                if (response != null)
                {
                    response.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (fichier != null)
                {
                    fichier.Close();
                }
            }
            return mois;
        }
        #endregion
    }
}
