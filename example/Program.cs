/*
 * Prints the machine's private and public IP, host name, user, OS and current time as read through
 * SystemInfoHelper, then fills an ActionLog with a start-up action and echoes its three fields.
 */
using System;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine("IP privée : " + SystemInfoHelper.GetPrivateIP());
        Console.WriteLine("IP publique : " + SystemInfoHelper.GetPublicIP());
        Console.WriteLine("Nom de la machine : " + SystemInfoHelper.GetMachineName());
        Console.WriteLine("Utilisateur : " + SystemInfoHelper.GetUserName());
        Console.WriteLine("Système : " + SystemInfoHelper.GetOS());
        Console.WriteLine("Date et heure : " + SystemInfoHelper.GetCurrentDateTime());

        // The log's datetime comes from a separate call, not from the value printed above.
        var log = new ActionLog
        {
            action = "Démarrage",
            message = "Informations système lues",
            datetime = SystemInfoHelper.GetCurrentDateTime()
        };
        Console.WriteLine("Action : " + log.action);
        Console.WriteLine("Message : " + log.message);
        Console.WriteLine("Date : " + log.datetime);
    }
}
