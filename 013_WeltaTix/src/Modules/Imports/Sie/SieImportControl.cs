// The shell's SIE import control (not in the tree): the checks of an imported file's journals that the SAF-T import
// control (Saft/SaftImportControl.cs) shares: the journal entry numbers missing in a series and those given twice (as
// the core's SieImportUnit lists them), and the gathering of each check's errors into the import's total list.
using System.Collections.Generic;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
   public static class SieImportControl
   {
      /// <summary>Adds the gaps between the sorted ids: one missing id or two as themselves, more as "from-to".</summary>
      public static void GetMissingIds(List<string> addToList, List<int> orginalIds)
      {
         for (int i = 1; i < orginalIds.Count; i++)
         {
            int difference = orginalIds[i] - orginalIds[i - 1];
            if (difference > 3)
               addToList.Add((orginalIds[i - 1] + 1) + "-" + (orginalIds[i] - 1));
            else
               for (int n = orginalIds[i - 1] + 1; n < orginalIds[i]; n++)
                  addToList.Add(n.ToString());
         }
      }

      /// <summary>Adds each id that the sorted list holds more than once: "id" for twice, "id(count)" for more.</summary>
      public static void GetDuplicateIds(List<string> addToList, List<int> orginalIds)
      {
         int i = 0;
         while (i < orginalIds.Count)
         {
            int cnt = 1;
            while (i + cnt < orginalIds.Count && orginalIds[i + cnt] == orginalIds[i])
               cnt++;
            if (orginalIds[i] >= 0 && cnt > 1)
               Saft.SaftImportControl.AddToResult(addToList, orginalIds[i].ToString(), cnt);
            i += cnt;
         }
      }

      /// <summary>Moves a check's errors to the import's total list (the check's list is left empty).</summary>
      public static void MoveAllErrorToTotal(List<TSieImportError> errorList, List<TSieImportError> totalErrorList)
      {
         totalErrorList.AddRange(errorList);
         errorList.Clear();
      }
   }
}
