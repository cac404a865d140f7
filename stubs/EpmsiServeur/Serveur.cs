// Stand-in for the e-PMSI platform, which can't be had here: a small HTTP server on 127.0.0.1.
// Its data folder holds, for each finess, year, period, champ and statut, the archive as sent and
// the quality results:
//   <finess>.<year>.<period>.<CHAMP>.<STATUT>.in.zip    the in.zip of the backup pair that was sent
//   <finess>.<year>.<period>.<CHAMP>.<STATUT>.qual.zip  the zip of quality results
// GET getInfoPMSI.do?finess=&year=&period=&champ=&statut=  the signature of the archive sent (MD5 of its in.zip), or "KO"
// GET findFileData.do?fileType=&year=&period=&statut=&champ=&finess=  the quality zip, or "KO"
// Usage: EpmsiServeur.exe <data folder> <port>
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace EpmsiServeur
{
    public class Serveur
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dossier;

        public Serveur(string dossierDonnees, int port)
        {
            dossier = dossierDonnees;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(Repondre, null);
        }

        private void Repondre(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(Repondre, null);
            }
            catch (Exception)
            {
                return;
            }
            var q = ctx.Request.QueryString;
            string fichier = Path.Combine(dossier, string.Join(".", q["finess"], q["year"], q["period"], q["champ"], q["statut"]));
            byte[] corps = Encoding.ASCII.GetBytes("KO");
            if (ctx.Request.Url.AbsolutePath.EndsWith("/getInfoPMSI.do") && File.Exists(fichier + ".in.zip"))
            {
                using (MD5 md5 = MD5.Create())
                {
                    corps = Encoding.ASCII.GetBytes(BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(fichier + ".in.zip"))).Replace("-", ""));
                }
            }
            else if (ctx.Request.Url.AbsolutePath.EndsWith("/findFileData.do") && File.Exists(fichier + ".qual.zip"))
            {
                corps = File.ReadAllBytes(fichier + ".qual.zip");
            }
            ctx.Response.ContentLength64 = corps.Length;
            ctx.Response.OutputStream.Write(corps, 0, corps.Length);
            ctx.Response.Close();
        }

        public static void Main(string[] args)
        {
            new Serveur(args[0], int.Parse(args[1]));
            Console.WriteLine("Plateforme e-PMSI (stand-in) sur http://127.0.0.1:{0}/, données : {1}", args[1], args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
