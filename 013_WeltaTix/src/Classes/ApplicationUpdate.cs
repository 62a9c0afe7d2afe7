/*
 * Builds a fixed set of update parameters for this application and hands them to the
 * CyveviaUpdatePInvoke wrapper. The static fields read the update host, host path, application id,
 * index file name and both version strings from App.auditApp the first time the class is used, so
 * App.auditApp must be set up before any call. Each of the three methods passes the same ten
 * values, plus the current process's main window handle, to its matching wrapper call.
 */
using System;
using System.Diagnostics;

using Cyvevia.Utils.ApplicationUpdatePInvoke;

using AppUtilsStorageUnit;
using AuditStorageUnit;

namespace WeltaTix.Classes
{
   public static class ApplicationUpdate
   {
      static string _host = App.auditApp.AppUtils.UpdateHost();
      static string _hostPath = App.auditApp.AppUtils.UpdateHostPath();
      static string _updateId = App.auditApp.AppUtils.UpdateAppId();
      /// <summary>
      /// The index name joins the configured index prefix, the part from
      /// TAuditBasic.GetPartOfXMLFileName, and ".xml".
      /// </summary>
      static string _xmlIndex = App.auditApp.AppUtils.UpdateXmlIndex() + AuditBasicUnit.TAuditBasic.GetPartOfXMLFileName() + ".xml";
      static string _companyKey = "JalmeBex";
      static string _applicationKey = "WeltaTix";
      static string _applicationTitle = "WeltaTix";
      static string _internalVersion = App.auditApp.Version.Internal.ToString();
      static string _visualVersion = App.auditApp.Version.Visual;

      //-----------------------------------------------------------------------

      public static void ShowApplicationUpdates()
      {
         CyveviaUpdatePInvoke.ShowApplicationUpdates(_host, _hostPath, _updateId, _xmlIndex, Process.GetCurrentProcess().MainWindowHandle, _companyKey, _applicationKey, _applicationTitle, _internalVersion, _visualVersion);
      }

      public static bool UpdateExists()
      {
         return CyveviaUpdatePInvoke.UpdateExists(_host, _hostPath, _updateId, _xmlIndex, Process.GetCurrentProcess().MainWindowHandle, _companyKey, _applicationKey, _applicationTitle, _internalVersion, _visualVersion);
      }

      public static bool UpdatedVersionExists()
      {
         return CyveviaUpdatePInvoke.UpdateVersionExists(_host, _hostPath, _updateId, _xmlIndex, Process.GetCurrentProcess().MainWindowHandle, _companyKey, _applicationKey, _applicationTitle, _internalVersion, _visualVersion);
      }
      //-----------------------------------------------------------------------


   }
}
