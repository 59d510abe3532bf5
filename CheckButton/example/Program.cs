// Does the installer's part: runs the custom action on a session and prints the TRIAL it sets.
using System;
using CheckButton;
using Microsoft.Deployment.WindowsInstaller;

var session = new Session();
CustomActions.CustomAction1(session);
Console.WriteLine("TRIAL " + session["TRIAL"]);
