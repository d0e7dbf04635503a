/*
 * Rebuilds the window's three load combination lists from the design criteria, hands out the
 * window's live model objects and result grids, and answers questions about the stack of stems.
 * Stems are kept in stemList from bottom to top, and every height, naming and thickness helper
 * walks that list in order, so the list order is the stack order. GetStemAtHeight builds on
 * GetStemBaseHeight, and GetStemOffsetAtHeelSoilFromBase combines both with the soil height read
 * from loads. MeasureText and GetMaximumCanvasHeight read live font and layout values, so their
 * results are only meaningful once WPF layout has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Windows.Documents;

namespace RetainMaster {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
      /// <summary>
      /// Refills the stability, masonry and concrete lists from three selector values and the
      /// building code in designCriteria. Each selector can switch on more than one block, and the
      /// blocks append in turn rather than replace. For example, the stability "all three" selector
      /// with IBC 2012 appends 5, then 10, then 7 entries, giving 22. Some titles, such as
      /// LCDHTitle, then appear twice. Call it again after the design criteria change, because
      /// nothing else here rebuilds the lists.
      /// </summary>
      public void LoadLoadCombinationsLists() {
        int buildingCode = designCriteria.GetBuildingCode();
        int stabilityLoadCombinations = designCriteria.GetLoadCombinations(Constants.stabilityLoadCombinationsType);
        int masonryLoadCombinations = designCriteria.GetLoadCombinations(Constants.masonryLoadCombinationsType);
        int concreteLoadCombinations = designCriteria.GetLoadCombinations(Constants.concreteLoadCombinationsType);

        // Every list is emptied before anything is added, so a building code or selector that
        // matches no block leaves that list empty. TrimExcess also drops the capacity left over
        // from the previous fill.
        stabilityLoadCombinationsList.Clear();
        stabilityLoadCombinationsList.TrimExcess();
        masonryLoadCombinationsList.Clear();
        masonryLoadCombinationsList.TrimExcess();
        concreteLoadCombinationsList.Clear();
        concreteLoadCombinationsList.TrimExcess();

        // The IBC block only adds entries for the four listed building codes, and it adds the same
        // five entries for each of them.
        if (stabilityLoadCombinations == Constants.stabilityLoadCombinationIbcId || stabilityLoadCombinations == Constants.stabilityLoadCombinationAllThreeId) {
          if (buildingCode == Constants.buildingCodeIbc2009Id || buildingCode == Constants.buildingCodeIbc2012Id || buildingCode == Constants.buildingCodeIbc2015Id || buildingCode == Constants.buildingCodeIbc2018Id) {
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDHTitle, 1, 0, 0, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLHTitle, 1, 1, 0, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDSHTitle, 1, 0, 1, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD06WHTitle, 1, 0, 0, 0.6, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07EHTitle, 1, 0, 0, 0, 0.7, 1, 1, true));
          }
        }

        // This block has separate tables for IBC 2009 and for IBC 2012/2015/2018. The two tables
        // differ in a few entries and factors, such as 1 versus 0.6 in the fifth argument of the
        // fourth entry.
        if (stabilityLoadCombinations == Constants.stabilityLoadCombinationStandardId || stabilityLoadCombinations == Constants.stabilityLoadCombinationAllThreeId) {
          if (buildingCode == Constants.buildingCodeIbc2009Id) {
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDHTitle, 1, 0, 0, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLHTitle, 1, 1, 0, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDSHTitle, 1, 0, 1, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDWHTitle, 1, 0, 0, 1, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD075LSHTitle, 1, 0.75, 0.75, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD075WLSHTitle, 1, 0.75, 0.75, 0.75, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07507ELSHTitle, 1, 0.75, 0.75, 0, 0.525, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07EHTitle, 1, 0, 0, 0, 0.7, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06D07EHTitle, 0.6, 0, 0, 0, 0.7, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06DWHTitle, 0.6, 0, 0, 1, 0, 1, 1, true));
          } else if (buildingCode == Constants.buildingCodeIbc2012Id || buildingCode == Constants.buildingCodeIbc2015Id || buildingCode == Constants.buildingCodeIbc2018Id) {
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDHTitle, 1, 0, 0, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLHTitle, 1, 1, 0, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDSHTitle, 1, 0, 1, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD06WHTitle, 1, 0, 0, 0.6, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD075LSHTitle, 1, 0.75, 0.75, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07506WLSHTitle, 1, 0.75, 0.75, 0.45, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07507ELSHTitle, 1, 0.75, 0.75, 0, 0.525, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07EHTitle, 1, 0, 0, 0, 0.7, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06D07EHTitle, 0.6, 0, 0, 0, 0.7, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06D06WHTitle, 0.6, 0, 0, 0.6, 0, 1, 1, true));
          }
        }

        // In this block every entry except the first passes 1.333 as its last numeric argument,
        // where the other stability blocks pass 1. Each entry's order in the list is kept as
        // written here.
        if (stabilityLoadCombinations == Constants.stabilityLoadCombinationAlternateId || stabilityLoadCombinations == Constants.stabilityLoadCombinationAllThreeId) {
          if (buildingCode == Constants.buildingCodeIbc2009Id) {
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSHTitle, 1, 1, 1, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD13WHTitle, 1, 0, 0, 1.3, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL13WHTitle, 1, 1, 0, 1.3, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL13WS2HTitle, 1, 1, 0.5, 1.3, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLS13W2HTitle, 1, 1, 1, 0.65, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSE14HTitle, 1, 1, 1, 0, 0.7143, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DE14HTitle, 0.9, 0, 0, 0, 0.7143, 1, 1.333, true));
          } else if (buildingCode == Constants.buildingCodeIbc2012Id || buildingCode == Constants.buildingCodeIbc2015Id || buildingCode == Constants.buildingCodeIbc2018Id) {
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSHTitle, 1, 1, 1, 0, 0, 1, 1, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD1306WHTitle, 1, 0, 0, 0.78, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL1306WHTitle, 1, 1, 0, 0.78, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL1306WS2HTitle, 1, 1, 0.5, 0.78, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLS1306W2HTitle, 1, 1, 1, 0.39, 0, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSE14HTitle, 1, 1, 1, 0, 0.7143, 1, 1.333, true));
            stabilityLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DE14HTitle, 0.9, 0, 0, 0, 0.7143, 1, 1.333, true));
          }
        }

        // The masonry standard tables repeat the stability standard tables entry for entry, so a
        // change to one set of factors has to be made in both places.
        if (masonryLoadCombinations == Constants.masonryLoadCombinationStandardId || masonryLoadCombinations == Constants.masonryLoadCombinationBothId) {
          if (buildingCode == Constants.buildingCodeIbc2009Id) {
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDHTitle, 1, 0, 0, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLHTitle, 1, 1, 0, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDSHTitle, 1, 0, 1, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDWHTitle, 1, 0, 0, 1, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD075LSHTitle, 1, 0.75, 0.75, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD075WLSHTitle, 1, 0.75, 0.75, 0.75, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07507ELSHTitle, 1, 0.75, 0.75, 0, 0.525, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07EHTitle, 1, 0, 0, 0, 0.7, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06D07EHTitle, 0.6, 0, 0, 0, 0.7, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06DWHTitle, 0.6, 0, 0, 1, 0, 1, 1, true));
          } else if (buildingCode == Constants.buildingCodeIbc2012Id || buildingCode == Constants.buildingCodeIbc2015Id || buildingCode == Constants.buildingCodeIbc2018Id) {
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDHTitle, 1, 0, 0, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLHTitle, 1, 1, 0, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDSHTitle, 1, 0, 1, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD06WHTitle, 1, 0, 0, 0.6, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD075LSHTitle, 1, 0.75, 0.75, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07506WLSHTitle, 1, 0.75, 0.75, 0.45, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07507ELSHTitle, 1, 0.75, 0.75, 0, 0.525, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD07EHTitle, 1, 0, 0, 0, 0.7, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06D07EHTitle, 0.6, 0, 0, 0, 0.7, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC06D06WHTitle, 0.6, 0, 0, 0.6, 0, 1, 1, true));
          }
        }

        // The masonry alternate tables likewise repeat the stability alternate tables exactly.
        if (masonryLoadCombinations == Constants.masonryLoadCombinationAlternateId || masonryLoadCombinations == Constants.masonryLoadCombinationBothId) {
          if (buildingCode == Constants.buildingCodeIbc2009Id) {
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSHTitle, 1, 1, 1, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD13WHTitle, 1, 0, 0, 1.3, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL13WHTitle, 1, 1, 0, 1.3, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL13WS2HTitle, 1, 1, 0.5, 1.3, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLS13W2HTitle, 1, 1, 1, 0.65, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSE14HTitle, 1, 1, 1, 0, 0.7143, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DE14HTitle, 0.9, 0, 0, 0, 0.7143, 1, 1.333, true));
          } else if (buildingCode == Constants.buildingCodeIbc2012Id || buildingCode == Constants.buildingCodeIbc2015Id || buildingCode == Constants.buildingCodeIbc2018Id) {
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSHTitle, 1, 1, 1, 0, 0, 1, 1, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCD1306WHTitle, 1, 0, 0, 0.78, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL1306WHTitle, 1, 1, 0, 0.78, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDL1306WS2HTitle, 1, 1, 0.5, 0.78, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLS1306W2HTitle, 1, 1, 1, 0.39, 0, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LCDLSE14HTitle, 1, 1, 1, 0, 0.7143, 1, 1.333, true));
            masonryLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DE14HTitle, 0.9, 0, 0, 0, 0.7143, 1, 1.333, true));
          }
        }

        // The concrete standard entries pass 1.6 as the seventh numeric argument. For IBC 2009 and
        // for the later codes, the tables differ in a few titles and factors, such as 0.8 versus
        // 0.5.
        if (concreteLoadCombinations == Constants.concreteLoadCombinationStandardId || concreteLoadCombinations == Constants.concreteLoadCombinationBothId) {
          if (buildingCode == Constants.buildingCodeIbc2009Id) {
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16L05S16HTitle, 1.2, 1.6, 0.5, 0, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16SL16HTitle, 1.2, 1, 1.6, 0, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16L08W16HTitle, 1.2, 1.6, 0, 0.8, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16S08W16HTitle, 1.2, 0, 1.6, 0.8, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16WL05S16HTitle, 1.2, 1, 0.5, 1.6, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12DEL07S16HTitle, 1.2, 1, 0.7, 0, 1, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09D16W16HTitle, 0.9, 0, 0, 1.6, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DE16HTitle, 0.9, 0, 0, 0, 1, 1.6, 1, true));
          } else if (buildingCode == Constants.buildingCodeIbc2012Id || buildingCode == Constants.buildingCodeIbc2015Id || buildingCode == Constants.buildingCodeIbc2018Id) {
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16L05S16HTitle, 1.2, 1.6, 0.5, 0, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16SL16HTitle, 1.2, 1, 1.6, 0, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16L05W16HTitle, 1.2, 1.6, 0, 0.5, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12D16S05W16HTitle, 1.2, 0, 1.6, 0.5, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12DWL05S16HTitle, 1.2, 1, 0.5, 1, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC12DEL07S16HTitle, 1.2, 1, 0.7, 0, 1, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DW16HTitle, 0.9, 0, 0, 1, 0, 1.6, 1, true));
            concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09DE16HTitle, 0.9, 0, 0, 0, 1, 1.6, 1, true));
          }
        }

        // This block has no building code test, so its six entries are added for any building code
        // whenever the alternate or "both" selector is chosen. That makes concrete the only list
        // that can be non-empty when the code matches none of the IBC ids.
        if (concreteLoadCombinations == Constants.concreteLoadCombinationAlternateId || concreteLoadCombinations == Constants.concreteLoadCombinationBothId) {
          concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC14D17L17S17HTitle, 1.4, 1.7, 1.7, 0, 0, 1.7, 1, true));
          concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC07514D17L17S17W17HTitle, 1.05, 1.275, 1.275, 1.275, 0, 1.275, 1, true));
          concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC07514D17L17S187E17HTitle, 1.05, 1.275, 1.275, 0, 1.403, 1.275, 1, true));
          concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09D17HTitle, 0.9, 0, 0, 0, 0, 1.7, 1, true));
          concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09D13W17HTitle, 0.9, 0, 0, 1.3, 0, 1.7, 1, true));
          concreteLoadCombinationsList.Add(new LoadCombination(RetainMaster.Properties.Resources.LC09D143E17HTitle, 0.9, 0, 0, 0, 1.43, 1.7, 1, true));
        }
      }

      /// <summary>
      /// This getter and the others below return the window's own instances, not copies. A caller
      /// that changes what it gets back changes the window's state directly.
      /// </summary>
      public UndoRedoStack GetUndoRedoStack() {
        return this.undoRedoStack;
      }

      /// <summary>
      /// Returns the live list that LoadLoadCombinationsLists fills, so a caller sees it change
      /// whenever the lists are rebuilt. Any type value other than the three list type constants
      /// yields null, so callers must test for it.
      /// </summary>
      public List<LoadCombination> GetLoadCombinationsList(int loadCombinationsType) {
        if (loadCombinationsType == Constants.stabilityLoadCombinationsListType) {
          return stabilityLoadCombinationsList;
        } else if (loadCombinationsType == Constants.masonryLoadCombinationsListType) {
          return masonryLoadCombinationsList;
        } else if (loadCombinationsType == Constants.concreteLoadCombinationsListType) {
          return concreteLoadCombinationsList;
        }
        return null;
      }

      public WallRestraint GetWallRestraint() {
        return wallRestraint;
      }

      /// <summary>
      /// This only stores the flag; nothing in this file reads it.
      /// </summary>
      public void SetIsDirty(bool isDirty) {
        this.isDirty = isDirty;
      }

      /// <summary>
      /// Numbers the stems from 1 in list order, so stems are renamed bottom to top. With three
      /// stems the names become the prefix plus "1", "2" and "3". Call it after stems are inserted,
      /// removed or reordered, or the names stop matching positions.
      /// </summary>
      public void RenameStems() {
        int count = 1;
        foreach (Stem stem in stemList) {
          stem.SetStemName(RetainMaster.Properties.Resources.StemNamePrefix + count.ToString());
          count++;
        }
      }

      /// <summary>
      /// Callers that add or remove stems through this list also change every height and index
      /// helper below, since they all read it.
      /// </summary>
      public List<Stem> GetStemList() {
        return stemList;
      }

      public int GetUnits() {
        return units;
      }

      /// <summary>
      /// This only stores the value; nothing here converts existing model values when the units
      /// change.
      /// </summary>
      public void SetUnits(int units) {
        this.units = units;
      }

      public Footing GetFooting() {
        return footing;
      }

      public CalculateNow GetCalculateNow() {
        return calculateNow;
      }

      public ResultsSummaryStabilityGrid GetResultsSummaryStabilityGrid() {
        return this.resultsSummaryStabilityGrid;
      }

      public ResultsConcreteGrid GetResultsConcreteGrid() {
        return this.resultsConcreteGrid;
      }

      public ResultsMasonryGrid GetResultsMasonryGrid() {
        return this.resultsMasonryGrid;
      }

      public TextBlock GetResultsRebarSpacingGridAsInputError() {
        return this.resultsRebarSpacingGridAsInputError;
      }
      public TextBlock GetResultsRebarSpacingGridAsInputError2() {
        return this.resultsRebarSpacingGridAsInputError2;
      }

      public ResultsRebarSpacingGrid GetResultsRebarSpacingGrid() {
        return this.resultsRebarSpacingGrid;
      }
      public ResultsRebarSpacingGrid GetResultsRebarSpacingGrid2() {
        return this.resultsRebarSpacingGrid2;
      }

      public TextBlock GetResultsReportControllingStabilityLoadCombinationTitle() {
        return this.resultsReportControllingStabilityLoadCombinationTitle;
      }

      public Border GetResultsReportOtmGridBorder() {
        return this.resultsReportOtmGridBorder;
      }

      public ResultsOtmGrid GetResultsReportOtmGrid() {
        return this.resultsReportOtmGrid;
      }

      public Border GetResultsReportRmGridBorder() {
        return this.resultsReportRmGridBorder;
      }

      public ResultsRmGrid GetResultsReportRmGrid() {
        return this.resultsReportRmGrid;
      }

      public Border GetResultsReportMomentGridBorder() {
        return this.resultsReportMomentGridBorder;
      }

      public ResultsMomentGrid GetResultsReportMomentGrid() {
        return this.resultsReportMomentGrid;
      }

      public ResultsSfGrid GetResultsReportSfGrid() {
        return this.resultsReportSfGrid;
      }

      public ResultsConcreteGrid GetResultsReportConcreteGrid() {
        return this.resultsReportConcreteGrid;
      }

      public ResultsMasonryGrid GetResultsReportMasonryGrid() {
        return this.resultsReportMasonryGrid;
      }

      public ResultsRebarSpacingGrid GetResultsReportRebarSpacingGrid() {
        return this.resultsReportRebarSpacingGrid;
      }
      public ResultsRebarSpacingGrid GetResultsReportRebarSpacingGrid2() {
        return this.resultsReportRebarSpacingGrid2;
      }

      public TextBlock GetResultsReportRebarSpacingGridAsInputError() {
        return this.resultsReportRebarSpacingGridAsInputError;
      }
      public TextBlock GetResultsReportRebarSpacingGridAsInputError2() {
        return this.resultsReportRebarSpacingGridAsInputError2;
      }

      public ResultsEmbedmentGrid GetResultsReportEmbedmentGrid() {
        return this.resultsReportEmbedmentGrid;
      }
      public ResultsEmbedmentGrid GetResultsReportEmbedmentGrid2() {
        return this.resultsReportEmbedmentGrid2;
      }

      public ResultsLoadCombinationsGrid GetResultsReportLoadCombinationsGrid() {
        return this.resultsReportLoadCombinationsGrid;
      }

      public MaterialProperties GetMaterialProperties() {
        return materialProperties;
      }

      public DesignCriteria GetDesignCriteria() {
        return designCriteria;
      }

      public Heading GetHeading() {
        return heading;
      }

      public Loads GetLoads() {
        return loads;
      }

      public double GetScale() {
        return scale;
      }

      public Point GetStartPoint() {
        return startPoint;
      }

      /// <summary>
      /// Adds the heights of all stems. An empty list gives 0.
      /// </summary>
      public double GetTotalStemHeight() {
        return stemList.Sum(stem => stem.GetStemHeight());
      }

      /// <summary>
      /// Adds the heights of the stems before currentStem, which gives the height at which that
      /// stem starts. For heights 4, 3 and 2, the third stem's base is 4 + 3 = 7. The loop stops at
      /// the first stem equal to currentStem. A stem not in the list never matches, so the result
      /// is then the total height.
      /// </summary>
      public double GetStemBaseHeight(Stem currentStem) {
        double baseHeight = 0;
        foreach (Stem stem in stemList) {
          if (stem == currentStem) break;
          baseHeight += stem.GetStemHeight();
        }
        return baseHeight;
      }

      /// <summary>
      /// Returns the first stem whose top is at or above the given height, so a height on a joint
      /// belongs to the lower stem. For heights 4, 3 and 2, a height of 4 gives the first stem and
      /// 5 gives the second. Each test recomputes the base height from the bottom, so the cost
      /// grows with the square of the stem count.
      /// </summary>
      public Stem GetStemAtHeight(double height) {
        foreach (Stem stem in stemList) {
          if (GetStemBaseHeight(stem) + stem.GetStemHeight() >= height) {
            return stem;
          }
        }
        // A height above the top of the stack falls back to the top stem. An empty stemList makes
        // Last throw InvalidOperationException.
        return stemList.Last();
      }

      /// <summary>
      /// The top stem has no stem above it, so null is returned and callers must handle that case.
      /// </summary>
      public Stem GetStemAbove(Stem currentStem) {
        int index = stemList.IndexOf(currentStem);
        if (index + 1 >= stemList.Count) {
          return null;
        }
        return stemList[index + 1];
      }

      /// <summary>
      /// List.Find returns the first stem whose name matches, or null if none does. If two stems
      /// share a name, only the lower one can be found.
      /// </summary>
      private Stem GetStemFromName(string stemName) {
        return stemList.Find(x => x.GetStemName() == stemName);
      }

      /// <summary>
      /// Index 0 is tested first, so a single-stem wall is named as the bottom element. The last
      /// index gets the top title. Any index between them gets the intermediate title plus its
      /// 1-based position, so index 2 of four stems gives the title followed by "3".
      /// </summary>
      public string GetStemResultsName(int index) {
        if (index == 0) {
          return RetainMaster.Properties.Resources.ResultsBottomStemElementTitle;
        } else if (index == stemList.Count - 1) {
          return RetainMaster.Properties.Resources.ResultsTopStemElementTitle;
        }
        return RetainMaster.Properties.Resources.ResultsIntermediateStemElementTitle + (index + 1).ToString();
      }

      public int GetStemListIndex(Stem stem) {
        return stemList.IndexOf(stem);
      }

      /// <summary>
      /// Looks up the thickness of the neighbouring stem: the one below when isBase is true, or the
      /// one above when it is false. int.MaxValue, which is 2147483647 once stored as a double, is
      /// returned when there is no such neighbour. Callers therefore have to treat that value as
      /// "no limit from a neighbour".
      /// </summary>
      private double GetMinMaxStemThickness(Stem currentStem, bool isBase) {
        double minMaxStemThickness = int.MaxValue;
        int currentStemIndex = stemList.FindIndex(x => x == currentStem);
        if (isBase) {
          // A stem not found in the list, for example one not yet inserted, is measured against
          // the current top stem's upper thickness. This indexing throws
          // ArgumentOutOfRangeException if stemList is empty.
          if (currentStemIndex == -1) {
            return stemList[stemList.Count - 1].GetStemThickness(false, app);
          }
          // The bottom stem (index 0) keeps the int.MaxValue default, because nothing lies below
          // it.
          if (currentStemIndex > 0) {
            minMaxStemThickness = stemList.ElementAt(currentStemIndex - 1).GetStemThickness(false, app);
          }
        } else {
          // With isBase false, a stem not in the list has no stem above it, so the default comes
          // back unchanged.
          if (currentStemIndex == -1) {
            return minMaxStemThickness;
          }
          // The top stem keeps the default. Any other stem reads the base thickness (argument
          // true) of the stem directly above it.
          if (currentStemIndex + 1 < stemList.Count()) {
            minMaxStemThickness = stemList.ElementAt(currentStemIndex + 1).GetStemThickness(true, app);
          }
        }
        return minMaxStemThickness;
      }

      /// <summary>
      /// Finds the stem at the soil height from loads and walks the stems below it. For each one it
      /// adds the difference between that stem's base thickness and the soil stem's base thickness,
      /// and removes that stem's height from the remaining height. The height left inside the soil
      /// stem is then multiplied by Constants.inchesInAFoot and the tangent of the stem's slope.
      /// For example, with heights 4 and 3, soil height 5, base thicknesses 12 and 10 and zero
      /// slope, the result is 12 − 10 = 2.
      /// </summary>
      public double GetStemOffsetAtHeelSoilFromBase() {
        double offset = 0;
        Stem stemAtHeelSoil = GetStemAtHeight(loads.GetSoilLoadProperty(Constants.soilHeightType));
        double slope = stemAtHeelSoil.GetStemSlope(this, app);
        double heightFromStemBase = loads.GetSoilLoadProperty(Constants.soilHeightType);
        foreach (Stem stem in stemList) {
          if (stem == stemAtHeelSoil) break;
          offset += stem.GetStemThickness(true, app) - stemAtHeelSoil.GetStemThickness(true, app);
          heightFromStemBase -= stem.GetStemHeight();
        }
        // Math.Tan expects radians, so GetStemSlope has to return its slope in radians for this
        // term to be right.
        offset += heightFromStemBase * Constants.inchesInAFoot * Math.Tan(slope);

        return offset;
      }

      public double GetMaxTextLineLength() {
        return maxTextLineLength;
      }

      public double GetMaxDimensionLineLength() {
        return maxDimensionLineLength;
      }

      /// <summary>
      /// Forwards to the Loads object unchanged. The meaning of loadType and the array's layout are
      /// defined by Loads.SetLoads.
      /// </summary>
      public void SetLoads(double[] loadArray, int loadType) {
        loads.SetLoads(loadArray, loadType);
      }

      /// <summary>
      /// Measures the text with the window's own font family, style and stretch and the given
      /// weight and size. The width is in device-independent units. The brush has no effect on the
      /// width, and the current UI culture is used for shaping.
      /// </summary>
      public double MeasureText(string text, double fontSize, FontWeight fontWeight) {
        FormattedText formattedText = new FormattedText(
            text,
            CultureInfo.CurrentUICulture,
            FlowDirection.LeftToRight,
            new Typeface(this.FontFamily, FontStyle, fontWeight, FontStretch),
            fontSize,
            Brushes.Black
        );
        return formattedText.Width;
      }

      /// <summary>
      /// Works out the height available to a drawing canvas, in one of three ways depending on
      /// which canvas is asked for. Every branch reads ActualHeight values, which are 0 before
      /// layout, so it must be called after the controls have been measured and arranged.
      /// </summary>
      private double GetMaximumCanvasHeight(int canvasId, double fontHeight, double fontHeightBold) {
        double canvasHeight;
        if (canvasId == Constants.inputCanvas) {
          // The cast requires the selected tab to be a TabItem, and a null SelectedItem throws
          // here. The height is the tab control's height minus the selected header with its top
          // and bottom padding and a further 16.
          TabItem tabItem = (TabItem)(DisplayTabs.SelectedItem);
          double tabItemHeight = tabItem.ActualHeight + tabItem.Padding.Top + tabItem.Padding.Bottom;
          canvasHeight = DisplayTabs.ActualHeight - (16 + tabItemHeight);
        } else if (canvasId == Constants.fullSheetReportCanvas) {
          // A full-sheet report canvas gets the whole page height minus both margins, the first
          // heading grid, the properties grid and the 16 and 8 gaps after them.
          // resultsHeadingGridList must hold at least one grid, or First throws.
          canvasHeight = Constants.resultsPagesHeight - (Constants.resultsPagesMarginTop +
                        resultsHeadingGridList.First().GetGrid().ActualHeight + 16 +
                        resultsReportPropertiesGrid.GetGrid().ActualHeight + 8 +
                        Constants.resultsPagesMarginBottom);
        } else {
          // Any other canvas id gets half of the page height left after the margins, the first
          // heading grid and two bold lines of fontHeightBold plus 4 each. This lets two canvases
          // of this size share one page.
          canvasHeight = (Constants.resultsPagesHeight - (Constants.resultsPagesMarginTop +
                        resultsHeadingGridList.First().GetGrid().ActualHeight +
                        2 * (fontHeightBold + 4 + 0) +
                        Constants.resultsPagesMarginBottom)) / 2;
        }
        return canvasHeight;
      }
  }
}
