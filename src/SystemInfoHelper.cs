using Microsoft.Win32; // à ajouter si vous utilisez GetOS()
using System;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

public static class SystemInfoHelper
{
    public static string GetPrivateIP()
    {
        // Only the first IPv4 address is used. A host with no IPv4 address gets "Unknown".
        string ipAddress = Dns.GetHostEntry(Dns.GetHostName())
            .AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork)?.ToString();

        return string.IsNullOrEmpty(ipAddress) ? "Unknown" : ipAddress;
    }

    public static string GetPublicIP()
    {
        try
        {
            using (var wc = new WebClient())
            {
                // PUBLIC_IP_URL overrides the default service, and the response body is returned
                // unchanged. Any exception, including no network, returns "Pas de réseau".
                return wc.DownloadString(Environment.GetEnvironmentVariable("PUBLIC_IP_URL") ?? "https://api.ipify.org");
            }
        }
        catch
        {
            return "Pas de réseau";
        }
    }

    public static string GetMachineName()
    {
        return Environment.MachineName;
    }

    public static string GetUserName()
    {
        return Environment.UserName;
    }

    public static string GetOS()
    {
        // 1) Valeurs par défaut (fallback si WMI/Registry échoue)
        string caption = "";                // Nom affichable (ex: Windows 10)
        string buildNumber = "";            // ex: 19045
        string displayVersion = "";         // ex: 22H2 / 21H2 (plus fiable que Version)
        string ubr = "";                    // Update Build Revision (ex: 1234)

        // 2) WMI (Win32_OperatingSystem) : retourne souvent le bon "Caption"
        //    mais certains postes ne renvoient pas DisplayVersion → on garde le fallback registre.
        try
        {
            var searcher = new ManagementObjectSearcher(
                "SELECT Caption, Version, BuildNumber, DisplayVersion FROM Win32_OperatingSystem");
            foreach (ManagementObject os in searcher.Get())
            {
                caption = os["Caption"]?.ToString() ?? caption;
                buildNumber = os["BuildNumber"]?.ToString() ?? buildNumber;
                displayVersion = os["DisplayVersion"]?.ToString() ?? displayVersion; // ex: 22H2, 23H2, 21H2
            }
        }
        catch
        {
            // On tente directement l'approche registre si WMI échoue
        }

        // 3) Registre (CurrentVersion) : très fiable pour l'affichage et la build
        try
        {
            // Registry values found here overwrite the WMI ones. A missing value keeps the WMI
            // result, and DisplayVersion falls back to ReleaseId.
            using (var key = Registry.LocalMachine.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion"))
            {
                if (key != null)
                {
                    // ProductName peut rester "Windows 10 Pro" même sur W11 → on corrigera plus bas
                    caption = key.GetValue("ProductName")?.ToString() ?? caption;

                    // CurrentBuild (BuildNumber) si WMI n’a rien remonté
                    buildNumber = key.GetValue("CurrentBuildNumber")?.ToString() ?? buildNumber;

                    // UBR = sous-numéro après le build (ex: 19045.3758)
                    ubr = key.GetValue("UBR")?.ToString() ?? ubr;

                    // DisplayVersion = segment “affichable” (22H2) — beaucoup plus fiable que ProductName
                    displayVersion = key.GetValue("DisplayVersion")?.ToString() ?? key.GetValue("ReleaseId")?.ToString() ?? displayVersion;
                }
            }
        }
        catch
        {
            // Si tout échoue, on gardera les valeurs par défaut
        }

        // 4) Correction du nom : si build ≥ 22000 → Windows 11 (même si ProductName dit Windows 10)
        int.TryParse(buildNumber, out int buildInt);
        // Builds at or above 22000 are shown as Windows 11, because ProductName can still read
        // Windows 10. An unparsable build leaves buildInt at 0, so the caption stays unchanged.
        if (buildInt >= 22000)
        {
            // On remplace “Windows 10” par “Windows 11”
            caption = caption.Replace("Windows 10", "Windows 11");
            // S’il manque totalement, on force W11
            if (!caption.Contains("Windows 11")) caption = "Windows 11";
        }

        // 5) Construire une "version pour affichage" **sans inventer de sous-version fausse**
        string displayBuildFull = buildNumber;
        // Without UBR only the bare build is shown, e.g. "19045" instead of "19045.3758".
        if (!string.IsNullOrEmpty(ubr))
        {
            // Ex : 19045.3758
            displayBuildFull = $"{buildNumber}.{ubr}";
        }

        // Résultat demandé : “Windows 10Famille” (… ou ce que remonte Win32_OperatingSystem.Caption)
        // Mais on gère avant le cas W11 en modifiant 'caption' ci-dessus.
        if (string.IsNullOrWhiteSpace(displayVersion))
            displayVersion = "Unknown";

        // Returns three lines: caption, display version in parentheses, and build in brackets,
        // e.g. "[19045.3758]". If both sources fail, caption and build stay empty.
        return $"{caption}\n({displayVersion})\n[{displayBuildFull}]";
    }

    public static DateTime GetCurrentDateTime()
    {
        // Local time, not UTC.
        return DateTime.Now;
    }
}
