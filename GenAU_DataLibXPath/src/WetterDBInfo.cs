/*
 * Keeps a list of location records, each holding an ID, a name and a file name, and finds them by
 * ID. Each lookup by ID copies the list, sorts the copy by ID through StandortInfo.CompareTo and
 * binary-searches it with a probe record, so the stored order is never changed.
 */
using System;
using System.Collections;

namespace GenAU_DataLibXPath
{
    #region "Datentypen"

    /// zu verwendende Version der Programmdaten
    internal class WetterDBInfo : CollectionBase
    {
        public string Version;  // aktuell verwendete Programm-Version

        public void Add(StandortInfo si) => List.Add(si);

        public void Add(int id, string standort, string fileName)
            => List.Add(new StandortInfo(id, standort, fileName));

        public void Remove(int index)
        {
            // Valid indexes run from 0 to Count-1; anything else throws instead of reaching
            // RemoveAt.
            if (index > Count - 1 || index < 0)
                throw new ApplicationException("Remove WetterDBInfo: ungültiger Index!");
            List.RemoveAt(index);
        }

        /// holt einzelnen Datensatz zur Standort-ID
        public StandortInfo this[int standortID]
        {
            get
            {
                ArrayList TMPList = new ArrayList(List);
                TMPList.Sort();
                // The probe only needs its ID, because CompareTo compares IDs alone; with
                // duplicate IDs, any one matching record may be found.
                int idx = TMPList.BinarySearch(new StandortInfo(standortID, "", ""));
                // An ID that is not present gives a negative index, so the getter returns null.
                if (idx > Count - 1 || idx < 0) return null;
                return (StandortInfo)TMPList[idx];
            }
            set
            {
                ArrayList TMPList = new ArrayList(List);
                TMPList.Sort();
                int idx = TMPList.BinarySearch(new StandortInfo(standortID, "", ""));
                // The record found in the sorted copy is mapped back to its position in the
                // unsorted list before it is replaced.
                List[List.IndexOf(TMPList[idx])] = value;
            }
        }

        public int IndexOf(StandortInfo val) => List.IndexOf(val);
        /// <summary>
        /// Returns a position in the sorted copy, not in the list itself; a negative result means
        /// the ID is absent.
        /// </summary>
        public int Contains(StandortInfo val) { ArrayList sorted = new ArrayList(List); sorted.Sort(); return sorted.BinarySearch(val); }
    }

    /// Datenelement zum DB-Standort: ID, Name, Dateiname
    internal class StandortInfo : IComparable
    {
        private int id;
        private string standort;
        private string filename;

        public int ID => id;

        public string StandortName
        {
            get => standort;
            set => standort = value;
        }

        public bool FileExist => System.IO.File.Exists(filename);

        public StandortInfo(int id, string standort, string fileName)
        {
            this.id = id;
            this.standort = standort;
            this.filename = fileName;
        }

        public int CompareTo(object compEintrag)
        {
            // Only the ID decides the order, so two records with the same ID compare as equal.
            if (compEintrag is StandortInfo info)
                return id.CompareTo(info.id);
            throw new ArgumentException("kein StandortInfo-Object beim Vergleich angegeben!");
        }
    }

    #endregion
}
