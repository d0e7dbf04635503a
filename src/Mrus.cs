/*
 * Keeps a list of recently opened file paths that is read from the application settings slots Mru1
 * to Mru8 on construction and written back to them after every change. SetMrus moves a path to the
 * front and trims the list. GetFileName hands back a stored path, or drops it when the file is
 * gone. SetMruMenuTitle copies one list entry into the matching numbered menu item of the main
 * window. Empty strings mark unused slots, and saving reads the first eight positions, so the list
 * must hold at least eight entries whenever it is saved.
 */
using System.Collections.Generic;
using System.IO;

namespace RetainMaster {
    public class Mrus {
        //  Data
        private List<string> mruList;

        public Mrus() {
            this.mruList = new List<string>();

            // Loading here means the indexes used by SetMruMenuTitle and SaveMruList already exist
            // when the object is first used.
            this.LoadMruList();
        }

        /// <summary>
        /// Updates one menu item per call, so refreshing the whole menu takes one call for each
        /// index from 0 to 7. A non-empty path becomes the header with an underscore and a digit in
        /// front, which WPF treats as the access key; index 2 holding C:\a.rm gives "_3 C:\a.rm".
        /// An empty slot collapses its item, an index outside 0 to 7 changes nothing, and every
        /// path returns true.
        /// </summary>
        public bool SetMruMenuTitle(MainWindow mainWindow, int mruIndex) {

            //  If the given menu index is zero and the MRU list is empty, change the menu title back to
            //  the default title and return true.

            if ((mruIndex == 0) && (this.IsListEmpty())) {
                // With no stored paths, the first item stays visible with the default title
                // instead of collapsing, so the menu always shows at least one entry.
                mainWindow.MruMenu1.Header = Properties.Resources.MenuMruTitle;
                mainWindow.MruMenu1.Visibility = System.Windows.Visibility.Visible;
                return true;
            }

            //  Set the title for the current file.

            switch (mruIndex) {
            case 0:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu1.Header = "_1" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu1.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu1.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 1:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu2.Header = "_2" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu2.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu2.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 2:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu3.Header = "_3" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu3.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu3.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 3:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu4.Header = "_4" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu4.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu4.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 4:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu5.Header = "_5" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu5.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu5.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 5:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu6.Header = "_6" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu6.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu6.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 6:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu7.Header = "_7" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu7.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu7.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            case 7:
                if (this.mruList[mruIndex] != "") {
                    mainWindow.MruMenu8.Header = "_8" + " " + this.mruList[mruIndex];
                    mainWindow.MruMenu8.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    mainWindow.MruMenu8.Visibility = System.Windows.Visibility.Collapsed;
                }
                break;
            }

            return true;
        }

        /// <summary>
        /// True when every entry is an empty string, and also when the list has no entries at all.
        /// </summary>
        private bool IsListEmpty() {
            foreach (string fileName in this.mruList) {
                if (fileName != "") {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Example: with [A, B, C, "", ...], the name C gives [C, A, B, "", ...]. A new name D is
        /// inserted in front instead, and the trim drops the last entry, which may be an empty slot
        /// or the oldest path.
        /// </summary>
        public void SetMrus(string fileName) {

            //  Remove the given file from the ListMru list so that the file name may be
            //  added back to it (the the top).

            int count = 0;
            // FindIndex returns -1 when the name is absent; the match is an exact, case-sensitive
            // string comparison, and only the first match is removed.
            int removeIndex = this.mruList.FindIndex(x => x == fileName);

            if (removeIndex > -1) {
                this.mruList.RemoveAt(removeIndex);
            }

            //  Add the current design name to the top.

            this.mruList.Insert(0, fileName);

            //  Remove all but the last 8 names

            count = this.mruList.Count;

            // Insert grows the list by one when the name was new, so this trim keeps the length at
            // Constants.mruMaxCount.
            if (count > Constants.mruMaxCount) {
                this.mruList.RemoveRange(Constants.mruMaxCount, count - Constants.mruMaxCount);
            }

            // Settings are persisted on every change, so the list survives a restart without a
            // separate save call.
            this.SaveMruList();
        }

        /// <summary>
        /// Returns the path only if that file still exists on disk. Otherwise it removes the entry,
        /// appends an empty slot so the count stays the same, saves and returns null. Entries after
        /// index then shift up by one, so the menu headers set earlier no longer match their
        /// positions until SetMruMenuTitle runs again.
        /// </summary>
        public string GetFileName(int index) {
            if (File.Exists(this.mruList[index])) {
                return this.mruList[index];
            }
            else {
                this.mruList.RemoveAt(index);
                this.mruList.Add("");
                this.SaveMruList();
                return null;
            }
        }

        /// <summary>
        /// Writes positions 0 to 7 into the eight settings slots and persists them with
        /// Settings.Save; a list shorter than eight makes the indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SaveMruList() {

            Properties.Settings.Default.Mru1 = this.mruList[0];
            Properties.Settings.Default.Mru2 = this.mruList[1];
            Properties.Settings.Default.Mru3 = this.mruList[2];
            Properties.Settings.Default.Mru4 = this.mruList[3];
            Properties.Settings.Default.Mru5 = this.mruList[4];
            Properties.Settings.Default.Mru6 = this.mruList[5];
            Properties.Settings.Default.Mru7 = this.mruList[6];
            Properties.Settings.Default.Mru8 = this.mruList[7];

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Adds the slots in order, so Mru1 becomes index 0, the most recent entry.
        /// </summary>
        private void LoadMruList() {
            this.mruList.Add(Properties.Settings.Default.Mru1);
            this.mruList.Add(Properties.Settings.Default.Mru2);
            this.mruList.Add(Properties.Settings.Default.Mru3);
            this.mruList.Add(Properties.Settings.Default.Mru4);
            this.mruList.Add(Properties.Settings.Default.Mru5);
            this.mruList.Add(Properties.Settings.Default.Mru6);
            this.mruList.Add(Properties.Settings.Default.Mru7);
            this.mruList.Add(Properties.Settings.Default.Mru8);
        }
    }
}
