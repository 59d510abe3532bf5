/*
 * Posts a form message built from FingerPrint.Value(), a fixed string and today's short date to a
 * server, then sets the installer property TRIAL from the reply: "1" when the body is exactly
 * "Yes", "0" for any other body, and "2" when a WebException is thrown.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.IO;
using System.Net;

namespace CheckButton
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult CustomAction1(Session session)
        {
            session.Log("Begin CustomAction1");
            string input = "";
            try
            {
                Uri uri = new Uri("http://www.trial-server.example/software/pr1.php");
                string msg = DateTime.Now.ToShortDateString();
                Uri uri2 = uri;
                // The "@$" marker separates the identifier part from the date set just above.
                msg = FingerPrint.Value() + "0000-0000-0000-0000-0000" + "@$" + msg;
                var request = (HttpWebRequest)WebRequest.Create(uri2);
                request.Method = "POST";
                string s = "message=" + msg;
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                byte[] data = encoding.GetBytes(s);
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must match the ASCII byte count written below, or the request
                // fails.
                request.ContentLength = data.Length;
                Stream output = request.GetRequestStream();
                output.Write(data, 0, data.Length);
                output.Close();
                var response = (HttpWebResponse)request.GetResponse();
                response.GetResponseStream();
                StreamReader input2 = new StreamReader(response.GetResponseStream());
                input = input2.ReadToEnd();
                // The comparison is exact and case-sensitive, so "yes" or a trailing newline
                // yields "0".
                session["TRIAL"] = (input.Equals("Yes")) ? "1" : "0";
            }
            catch (WebException)
            {
                // Only WebException is caught; any other exception leaves the action.
                session["TRIAL"] = "2";
            }
            // Every handled case returns Success, so the outcome is carried only by TRIAL.
            return ActionResult.Success;
        }
    }
}
