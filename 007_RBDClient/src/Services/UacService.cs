using System.Diagnostics;
using System.Security.Principal;
using ComponentModel = System.ComponentModel;

namespace RBD.Client.Services {
  public class UacService {

    /// <summary>
    /// Имеет ли процесс администраторские права
    /// </summary>
    public static bool UserHasAdministrativeRight {
      get {
        var current = WindowsIdentity.GetCurrent();
        return current != null && new WindowsPrincipal(current).IsInRole(WindowsBuiltInRole.Administrator);
      }
    }

    /// <summary>
    /// Запуск файла с запросом на повышение прав при необходимости
    /// </summary>
    /// <param name="fileName">Имя файла</param>
    public static void RunElevated(string fileName) {
      var processInfo = new ProcessStartInfo {
        Verb = "runas",
        FileName = fileName,
        UseShellExecute = true
      };

      try {
        Process.Start(processInfo);
      } catch (ComponentModel.Win32Exception) {
        // Do nothing. Probably the user canceled the UAC window.
      }
    }
  }
}
