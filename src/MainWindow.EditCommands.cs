/*
 * Restores document state from undo-redo records and handles the edit, help and update-check menu
 * and canvas commands of the main window. Every edit path follows the same order: a modal dialog
 * changes the shared model fields (stems, footing, loads, units, criteria, load combination lists)
 * in place; only when the dialog returns true is the document marked dirty, recalculated through
 * calculateNow, and redrawn. Stem changes also go through UpdateForStemChange, which clamps load
 * heights to the new total stem height and renames stems before recalculating. Undo-redo restores
 * replace the live lists' contents with copies rather than swapping list references. The update
 * check downloads a version XML file and compares its release numbers with the running version.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using FormsHelp = System.Windows.Forms.Help;
using System.Windows.Input;
using System.Net;

// Main window.
namespace RetainMaster
{
    public partial class MainWindow : Window
    {
        //**********************************************************
        //
        // Undo-Redo.
        //
        //**********************************************************

        // Undo-redo returned object.
        // Called by UndoRedoStack.cs.
        public void SetUndoRedoObject(UndoRedo undoRedo, bool isUndo)
        {
            // The list index says which stem an edit or delete applies to; the other object types
            // ignore it.
            int index = undoRedo.GetListIndex();
            int objectType = undoRedo.GetObjectType();

            switch (objectType)
            {
                // A preferences record may also carry a whole-document snapshot; when
                // GetIsUpdateDoc is true, units, material properties, design criteria and all
                // three load combination lists are restored together with the preferences.
                case (int)objectTypes.PREFERENCES:
                    app.preferences = null;
                    app.preferences = (Preferences)undoRedo.GetUndoRedoObject();
                    // The restored preferences are applied through SetPropertiesSettings right
                    // after the swap, before the document fields are replaced.
                    app.preferences.SetPropertiesSettings();
                    if (undoRedo.GetIsUpdateDoc())
                    {
                        materialProperties = null;
                        designCriteria = null;
                        units = undoRedo.GetUnits();
                        materialProperties = undoRedo.GetMaterialProperties();
                        designCriteria = undoRedo.GetDesignCriteria();
                        // Each combination list is taken from the snapshot by its combo index and
                        // refilled in place by SetUndoRedoLoadCombinationsList, so existing
                        // references to the live lists stay valid.
                        SetUndoRedoLoadCombinationsList((int)objectTypes.STABILITY_LOAD_COMBINATIONS, undoRedo.GetLoadCombinationsList(stabilityComboIndex));
                        SetUndoRedoLoadCombinationsList((int)objectTypes.MASONRY_LOAD_COMBINATIONS, undoRedo.GetLoadCombinationsList(masonryComboIndex));
                        SetUndoRedoLoadCombinationsList((int)objectTypes.CONCRETE_LOAD_COMBINATIONS, undoRedo.GetLoadCombinationsList(concreteComboIndex));
                    }
                    break;

                case (int)objectTypes.HEADING:
                    heading = null;
                    heading = (Heading)undoRedo.GetUndoRedoObject();
                    break;

                // Units, footing and the whole stem list are restored as one record because a unit
                // change converts rebar sizes in the footing and in every stem at once (see
                // RebarSiUsChange).
                case (int)objectTypes.UNITS_FOOTING_STEMS:
                    units = undoRedo.GetUnits();
                    footing = undoRedo.GetFooting();
                    SetUndoRedoStemList(undoRedo.GetStemList());
                    break;

                case (int)objectTypes.MATERIAL_PROPERTIES:
                    materialProperties = null;
                    materialProperties = (MaterialProperties)undoRedo.GetUndoRedoObject();
                    break;

                // Design criteria are restored with all three load combination lists, because a
                // design criteria change can alter the load combination selection (see
                // OnEditDesignCriteria).
                case (int)objectTypes.DESIGN_CRITERIA:
                    designCriteria = null;
                    designCriteria = (DesignCriteria)undoRedo.GetUndoRedoObject();
                    SetUndoRedoLoadCombinationsList((int)objectTypes.STABILITY_LOAD_COMBINATIONS, undoRedo.GetLoadCombinationsList(stabilityComboIndex));
                    SetUndoRedoLoadCombinationsList((int)objectTypes.MASONRY_LOAD_COMBINATIONS, undoRedo.GetLoadCombinationsList(masonryComboIndex));
                    SetUndoRedoLoadCombinationsList((int)objectTypes.CONCRETE_LOAD_COMBINATIONS, undoRedo.GetLoadCombinationsList(concreteComboIndex));
                   break;

                case (int)objectTypes.LOADS:
                    loads = null;
                    loads = (Loads)undoRedo.GetUndoRedoObject();
                    break;

                case (int)objectTypes.FOOTING:
                    footing = null;
                    footing = (Footing)undoRedo.GetUndoRedoObject();
                    break;

                // Stem records are applied by action: undo of an Add drops the last stem, since
                // OnAddStem always appends; redo re-appends the stored stem. Edit replaces the
                // stem at the recorded index in both directions. Undo of a Delete reinserts at the
                // recorded index, while redo removes that index again.
                case (int)objectTypes.STEM:
                    switch (undoRedo.GetAddEditDelete())
                    {
                        case Constants.undoRedoAdd:
                            if (isUndo) // undo-redo Add
                                stemList.RemoveAt(stemList.Count - 1);
                            else
                                stemList.Add((Stem)undoRedo.GetUndoRedoObject());
                            break;

                        case Constants.undoRedoEdit:
                            stemList.RemoveAt(index);
                            stemList.Insert(index, (Stem)undoRedo.GetUndoRedoObject());
                            break;

                        case Constants.undoRedoDelete:
                            if (isUndo) // undo-redo Delete
                                stemList.Insert(index, (Stem)undoRedo.GetUndoRedoObject());
                            else
                                stemList.RemoveAt(index);
                            break;
                    }
                    // Loads are restored after every stem action because stem changes clamp soil,
                    // water and lateral load heights in SetLoadHeightOnStemChange; the recorded
                    // loads undo that clamping too.
                    loads = undoRedo.GetLoads();
                    break;

                case (int)objectTypes.WALL_RESTRAINT:
                    wallRestraint = null;
                    wallRestraint = (WallRestraint)undoRedo.GetUndoRedoObject();
                    break;

                // The three combination types share one path; objectType then selects which live
                // list is refilled.
                case (int)objectTypes.STABILITY_LOAD_COMBINATIONS:
                case (int)objectTypes.MASONRY_LOAD_COMBINATIONS:
                case (int)objectTypes.CONCRETE_LOAD_COMBINATIONS:
                    List<LoadCombination> newList = (List<LoadCombination>)undoRedo.GetUndoRedoObject();
                    SetUndoRedoLoadCombinationsList(objectType, newList);
                    break;
            }
        }

        // Load undo-redo lists.
        // Called by MainWindow.SetUndoRedoObject.
        public void SetUndoRedoLoadCombinationsList(int objectType, List<LoadCombination> list)
        {
            // Each live list is emptied and refilled rather than replaced, so any object that
            // still refers to the list sees the restored contents; unknown object types leave
            // every list unchanged.
            switch (objectType)
            {
                case (int)objectTypes.STABILITY_LOAD_COMBINATIONS:
                    stabilityLoadCombinationsList.Clear();
                    // TrimExcess after Clear lets the emptied list release its old capacity before
                    // it is refilled.
                    stabilityLoadCombinationsList.TrimExcess();
                    LoadUndoRedoList(stabilityLoadCombinationsList, list);
                    break;

                case (int)objectTypes.MASONRY_LOAD_COMBINATIONS:
                    masonryLoadCombinationsList.Clear();
                    masonryLoadCombinationsList.TrimExcess();
                    LoadUndoRedoList(masonryLoadCombinationsList, list);
                    break;

                case (int)objectTypes.CONCRETE_LOAD_COMBINATIONS:
                    concreteLoadCombinationsList.Clear();
                    concreteLoadCombinationsList.TrimExcess();
                    LoadUndoRedoList(concreteLoadCombinationsList, list);
                    break;
            }
        }

        // Load undo-redo lists.
        // Called by MainWindow.SetUndoRedoObject.
        public void SetUndoRedoStemList(List<Stem> list)
        {
            // The stem list is refilled in place like the combination lists, so stemUnderMouse and
            // other holders of the list itself stay valid.
            stemList.Clear();
            stemList.TrimExcess();
            LoadUndoRedoList(stemList, list);
        }

        // Called by MainWindow.SetUndoRedoLoadCombinationsList.
        public void LoadUndoRedoList(List<LoadCombination> newList, List<LoadCombination> oldList)
        {
            // The first argument is the destination and the second the source; items are appended
            // in source order, each as its Copy(), so the live list does not hold the record's own
            // objects. An empty source leaves the destination empty.
            foreach (LoadCombination lc in oldList)
            {
                newList.Add(lc.Copy());
            }
        }

        // Called by MainWindow.SetUndoRedoStemList.
        public void LoadUndoRedoList(List<Stem> newList, List<Stem> oldList)
        {
            // Same refill as the load combination overload, in source order, with Stem.Copy()
            // applied to every item.
            foreach (Stem stem in oldList)
            {
                newList.Add(stem.Copy());
            }
        }


        //**********************************************************
        //
        // Menu commands.
        //
        //**********************************************************

        private void OnEditPreferences(object sender, RoutedEventArgs e)
        {
            // Without activation, only the demo message is shown and no dialog opens.
            if (!isActivated)
                DemoMessage(Properties.Resources.DemoPreferencesTitle);
            else
            {
                PreferencesDialog dlg = new PreferencesDialog(app, this,
                    app.preferences, materialProperties, designCriteria,
                    app.unitsList, app.masonryBlockWeightList, app.buildingCodeList,
                    app.stabilityLoadCombinationsTypeList, app.masonryLoadCombinationsTypeList,
                    app.concreteLoadCombinationsTypeList, isActivated);

                // The dialog edits the passed objects directly; the window is redrawn only when it
                // returns true.
                if ((bool)dlg.ShowDialog())
                    DrawAll();
            }
        }

        /// <summary>
        /// Creates a new stem and adds it only when the user confirms the dialog, then runs the
        /// shared stem-change update.
        /// </summary>
        private void OnAddStem(object sender, RoutedEventArgs e)
        {
            // The default name numbers the new stem one past the current count; with two stems,
            // the new stem gets the prefix followed by 3.
            int stemNumber = stemList.Count + 1;
            Stem newStem = new Stem(Properties.Resources.StemNamePrefix + stemNumber.ToString());
            // The two false flags differ from DoEditStem, which passes true and the
            // delete-availability flag; the thickness limits are computed for the new stem before
            // it joins the list.
            StemDialog dlg = new StemDialog(this, newStem, false, false,
                app.materialTypesList, app.masonryDimensionsList,
                app.GetRebarList(units), app.masonryRebarClList,
                app.masonryRebarSpacingList, wallRestraint,
                GetMinMaxStemThickness(newStem, false),
                GetMinMaxStemThickness(newStem, true));

            // The stem is appended only on confirmation, so a cancelled dialog leaves stemList
            // unchanged and the new object is dropped.
            if ((bool)dlg.ShowDialog())
            {
                stemList.Add(newStem);
                UpdateForStemChange();
            }
            else
                newStem = null;
        }

        /// <summary>
        /// Every click records the stem whose element name matches the sender, so later menu
        /// commands (edit, delete) act on the last stem clicked; a double-click also opens the
        /// editor.
        /// </summary>
        public void CanvasView_EditStem(object sender, MouseButtonEventArgs e)
        {
            stemUnderMouse = GetStemFromName(((FrameworkElement)sender).Name);
            if (e.ClickCount == 2)
                DoEditStem(stemUnderMouse);
        }

        private void OnEditStem(object source, ExecutedRoutedEventArgs e)
        {
            DoEditStem(stemUnderMouse);
        }

        /// <summary>
        /// Opens the stem dialog in edit mode for the given stem; the dialog edits it in place, and
        /// a confirmed dialog triggers the stem-change update.
        /// </summary>
        private void DoEditStem(Stem currentStem)
        {
            // Delete is offered only when more than one stem exists, the same rule as
            // DeleteStemCanExecute, so at least one stem always remains; OnEditFooting relies on
            // this when it reads stemList.First().
            bool isDeleteStemAvailable = false;
            if (stemList.Count > 1)
                isDeleteStemAvailable = true;

            StemDialog dlg = new StemDialog(this, currentStem, true,
                isDeleteStemAvailable, app.materialTypesList,
                app.masonryDimensionsList, app.GetRebarList(units),
                app.masonryRebarClList, app.masonryRebarSpacingList,
                wallRestraint, GetMinMaxStemThickness(currentStem, false),
                GetMinMaxStemThickness(currentStem, true));

            if ((bool)dlg.ShowDialog())
                UpdateForStemChange();
        }

        // Called by MainWindow.xaml.
        private void DeleteStemCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Keeps the delete command disabled when only one stem is left; marking the event
            // handled stops further routing of the query.
            if (stemList.Count > 1)
                e.CanExecute = true;
            else
                e.CanExecute = false;
            e.Handled = true;
        }

        // Called by MainWindow.xaml.
        private void OnDeleteStem(object source, ExecutedRoutedEventArgs e)
        {
            // The shared update runs only when the user confirmed the delete.
            if (DoDeleteStem(stemUnderMouse))
                UpdateForStemChange();
        }

        /// <summary>
        /// Runs after any stem add, edit or delete. Loads are clamped first so that the
        /// recalculation and redraw see heights that fit the new stem total.
        /// </summary>
        private void UpdateForStemChange()
        {
            SetLoadHeightOnStemChange();
            RenameStems();
            isDirty = true;
            calculateNow.DoCalculateNow(app, this);
            DrawAll();
        }

        // Called by MainWindow.OnDeleteStem.
        public bool DoDeleteStem(Stem stem)
        {
            // Asks for confirmation with the stem's name; answering No returns false and changes
            // nothing.
            if (MessageBox.Show(string.Format(Properties.Resources.DialogDeleteStem, stem.GetStemName()), app.applicationName, MessageBoxButton.YesNo)
                == MessageBoxResult.Yes)
            {
                // The undo record is pushed before removal because GetStemListIndex needs the stem
                // still in the list to find its position.
                undoRedoStack.AddUndoRedo(stem, (int)objectTypes.STEM, Constants.undoRedoDelete,
                    GetStemListIndex(stem), this, false, true);
                stemList.Remove(stem);
                // Clearing the parameter affects only this local variable; the caller's reference
                // is not changed.
                stem = null;
                RenameStems();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clamps load heights that exceed the current total stem height. For example, with a total
        /// height of 8, soil 10, water 9, lateral from 10 to 12: soil becomes 8, water is then
        /// compared with the new soil height and becomes 8, lateral-to becomes 8, and lateral-from
        /// is then limited to lateral-to, becoming 8.
        /// </summary>
        private void SetLoadHeightOnStemChange()
        {
            double soilHeight = loads.GetSoilLoadProperty(Constants.soilHeightType);
            double waterHeight = loads.GetSoilLoadProperty(Constants.waterHeightType);
            double toeSoilHeight = loads.GetSoilLoadProperty(Constants.toeSoilHeightType);
            double[] hLatDist = loads.GetLoads(Constants.hdLoadsType);

            // Soil height is re-read after SetSoilHeight so that the water check uses the value as
            // stored in loads.
            double totalStemHeight = GetTotalStemHeight();
            if (soilHeight > totalStemHeight)
            {
                loads.SetSoilHeight(totalStemHeight);
                soilHeight = loads.GetSoilLoadProperty(Constants.soilHeightType);
            }
            if (waterHeight > soilHeight)
                loads.SetWaterHeight(soilHeight);
            if (toeSoilHeight > totalStemHeight)
                loads.SetToeSoilHeight(totalStemHeight);
            // The lateral-to end is clamped before the lateral-from end, so the from value is
            // compared with an already clamped to value.
            if (hLatDist[(int)horizontalDistributed.LATERAL_TO] > totalStemHeight)
                hLatDist[(int)horizontalDistributed.LATERAL_TO] = totalStemHeight;
            if (hLatDist[(int)horizontalDistributed.LATERAL_FROM] > hLatDist[(int)horizontalDistributed.LATERAL_TO])
                hLatDist[(int)horizontalDistributed.LATERAL_FROM] = hLatDist[(int)horizontalDistributed.LATERAL_TO];
            // The edited array is written back through SetLoads so loads holds the clamped lateral
            // range.
            SetLoads(hLatDist, Constants.hdLoadsType);
        }

        /// <summary>
        /// Double-clicking the footing on the canvas opens the same editor as the menu command.
        /// </summary>
        public void CanvasView_EditFooting(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditFooting(sender, e);
        }

        private void OnEditFooting(object sender, RoutedEventArgs e)
        {
            // The first stem's thickness is passed to the footing dialog; this needs at least one
            // stem, which the delete rules keep.
            FootingDialog dlg = new FootingDialog(this, footing, app.GetRebarList(units), wallRestraint,
                stemList.First().GetStemThickness(true, app));
            // Footing edits use the common confirm pattern: mark dirty, recalculate, then redraw
            // everything.
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on the wall restraint opens its dialog.
        /// </summary>
        public void CanvasView_EditWallRestraint(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditWallRestraint(sender, e);
        }

        private void OnEditWallRestraint(object sender, RoutedEventArgs e)
        {
            // The restraint object is edited in place by the dialog; the update runs only on
            // confirmation.
            WallRestraintDialog dlg = new WallRestraintDialog(this, wallRestraint);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on the heel soil opens the heel soil dialog.
        /// </summary>
        public void CanvasView_EditHeelSoil(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditHeelSoil(sender, e);
        }

        private void OnEditHeelSoil(object sender, RoutedEventArgs e)
        {
            // The heel soil dialog edits the shared loads object and receives the list of soil
            // analysis types to choose from.
            HeelSoilDialog dlg = new HeelSoilDialog(this, loads, app.soilAnalysisTypesList);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on the toe soil opens the toe soil dialog.
        /// </summary>
        public void CanvasView_EditToeSoil(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditToeSoil(sender, e);
        }

        private void OnEditToeSoil(object sender, RoutedEventArgs e)
        {
            // The toe soil dialog also edits the shared loads object, with the same soil analysis
            // type list.
            ToeSoilDialog dlg = new ToeSoilDialog(this, loads, app.soilAnalysisTypesList);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on a vertical point load opens its dialog.
        /// </summary>
        public void LoadsView_EditVerticalPointLoads(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditVerticalPointLoads(sender, e);
        }

        private void OnEditVerticalPointLoads(object sender, RoutedEventArgs e)
        {
            // Like the other load dialogs, it changes loads in place and the update follows only a
            // true result.
            VerticalPointLoadDialog dlg = new VerticalPointLoadDialog(this, loads);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on a moment load opens its dialog.
        /// </summary>
        public void LoadsView_EditMomentLoads(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditMomentLoads(sender, e);
        }

        private void OnEditMomentLoads(object sender, RoutedEventArgs e)
        {
            // The moment dialog edits loads directly; confirmation triggers dirty, recalculation
            // and a full redraw.
            MomentLoadDialog dlg = new MomentLoadDialog(this, loads);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on a horizontal point load opens its dialog.
        /// </summary>
        public void LoadsView_EditHorizontalPointLoads(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditHorizontalPointLoads(sender, e);
        }

        private void OnEditHorizontalPointLoads(object sender, RoutedEventArgs e)
        {
            // The horizontal point load dialog edits loads in place; recalculation and redraw run
            // only on a true result.
            HorizontalPointLoadDialog dlg = new HorizontalPointLoadDialog(this, loads);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Double-click on a horizontal distributed load opens its dialog.
        /// </summary>
        public void LoadsView_EditHorizontalDistributedLoads(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditHorizontalDistributedLoads(sender, e);
        }

        private void OnEditHorizontalDistributedLoads(object sender, RoutedEventArgs e)
        {
            // The distributed load range edited here is the same one SetLoadHeightOnStemChange
            // clamps after stem changes.
            HorizontalDistributedLoadDialog dlg = new HorizontalDistributedLoadDialog(this, loads);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        // Called from LoadsView.xaml.cs.
        public void LoadsView_EditHeelSurchargeLoads(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditHeelSurchargeLoads(sender, e);
        }

        /// <summary>
        /// One surcharge dialog class serves both sides; the load type constant picks the heel
        /// surcharge here.
        /// </summary>
        private void OnEditHeelSurchargeLoads(object sender, RoutedEventArgs e)
        {
            SurchargeLoadDialog dlg = new SurchargeLoadDialog(this, loads, Constants.hsLoadsType);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        // Called from LoadsView.xaml.cs.
        public void LoadsView_EditToeSurchargeLoads(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                OnEditToeSurchargeLoads(sender, e);
        }

        /// <summary>
        /// Same surcharge dialog as the heel version, but tsLoadsType selects the toe surcharge.
        /// </summary>
        private void OnEditToeSurchargeLoads(object sender, RoutedEventArgs e)
        {
            SurchargeLoadDialog dlg = new SurchargeLoadDialog(this, loads, Constants.tsLoadsType);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        /// <summary>
        /// Heading edits redraw only the results views, not the whole canvas.
        /// </summary>
        private void OnEditHeading(object sender, RoutedEventArgs e)
        {
            HeadingDialog dlg = new HeadingDialog(this, heading);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawResultsViews();
            }
        }

        /// <summary>
        /// The previous units are kept so the rest of the update runs only when the dialog was
        /// confirmed and the units actually changed.
        /// </summary>
        private void OnEditUnits(object sender, RoutedEventArgs e)
        {
            int oldUnits = units;
            UnitsDialog dlg = new UnitsDialog(this, app.unitsList);
            if ((bool)dlg.ShowDialog() && oldUnits != units)
            {
                isDirty = true;
                // Rebar sizes are converted before recalculation so the calculation uses sizes
                // from the new unit system.
                RebarSiUsChange(units);
                calculateNow.DoCalculateNow(app, this);
                DrawAll();
            }
        }

        // Called by MainWindow.OnEditUnits.
        private void RebarSiUsChange(int newUnits)
        {
            bool isChanged = false;
            int rebarSize = 0;

            // A size of zero or less means no bar is set for that section, so it is skipped and
            // does not trigger the warning.
            rebarSize = footing.GetFootingRebarSize((int)footingSection.HEEL_RIGHT);
            if (rebarSize > 0)
            {
                isChanged = true;
                SetRebarSiUsChangeSize(newUnits, rebarSize, (int)footingSection.HEEL_RIGHT, null);
            }

            rebarSize = footing.GetFootingRebarSize((int)footingSection.TOE_LEFT);
            if (rebarSize > 0)
            {
                isChanged = true;
                SetRebarSiUsChangeSize(newUnits, rebarSize, (int)footingSection.TOE_LEFT, null);
            }

            rebarSize = footing.GetFootingRebarSize((int)footingSection.TOE_RIGHT);
            if (rebarSize > 0)
            {
                isChanged = true;
                SetRebarSiUsChangeSize(newUnits, rebarSize, (int)footingSection.TOE_RIGHT, null);
            }

            // Each stem is checked on its own; stems without a set bar keep their value.
            foreach (Stem stem in stemList)
            {
                rebarSize = stem.GetStemRebarSize();
                if (rebarSize > 0)
                {
                    isChanged = true;
                    SetRebarSiUsChangeSize(newUnits, rebarSize, Constants.stemElement, stem);
                }
            }

            // Only one warning is shown, however many sections or stems were converted.
            if (isChanged)
                MessageBox.Show(Properties.Resources.UnitChangeRebarChangeWarning, ((App)App.Current).applicationName);
        }

        private void SetRebarSiUsChangeSize(int newUnits, int currentRebarSize, int element, Stem stem)
        {
            // The footing sections and stems share this helper; the stem argument is used only for
            // stemElement and is null for the footing cases.
            int newRebarSize = app.GetEquivalentUsSiRebarSize(currentRebarSize, newUnits);
            // An element value other than the three footing sections and stemElement falls through
            // with no change.
            switch (element)
            {
                case (int)footingSection.HEEL_RIGHT:
                case (int)footingSection.TOE_LEFT:
                case (int)footingSection.TOE_RIGHT:
                    footing.SetFootingRebar(element, newRebarSize);
                    return;

                case Constants.stemElement:
                    stem.SetStemRebar(newRebarSize);
                    return;
            }
        }
        /// <summary>
        /// Material property edits recalculate and redraw only the results views; the activation
        /// state is passed to the dialog.
        /// </summary>
        private void OnEditMaterialProperties(object sender, RoutedEventArgs e)
        {
            MaterialPropertiesDialog dlg = new MaterialPropertiesDialog(this, materialProperties,
                app.masonryBlockWeightList, isActivated);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawResultsViews();
            }
        }

        /// <summary>
        /// Design criteria edits may change which load combinations apply; the dialog reports this
        /// through GetLoadLc.
        /// </summary>
        private void OnEditDesignCriteria(object sender, RoutedEventArgs e)
        {
            DesignCriteriaDialog dlg = new DesignCriteriaDialog(this, designCriteria,
                app.buildingCodeList, app.stabilityLoadCombinationsTypeList,
                app.masonryLoadCombinationsTypeList, app.concreteLoadCombinationsTypeList);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                // When the building code change affected the load combination selection, the user
                // is told before the recalculation.
                if (dlg.GetLoadLc())
                    MessageBox.Show(Properties.Resources.BuildingCodeChangedLoadCombinationSelection,
                        ((App)App.Current).applicationName);
                calculateNow.DoCalculateNow(app, this);
                DrawResultsViews();
            }
        }

        /// <summary>
        /// Each combination dialog receives the live list and its combo index, and changes the list
        /// in place.
        /// </summary>
        private void OnSelectStabilityLoadCombinations(object sender, RoutedEventArgs e)
        {
            LoadCombinationsDialog dlg = new LoadCombinationsDialog(this, stabilityLoadCombinationsList,
                stabilityComboIndex);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawResultsViews();
            }
        }

        /// <summary>
        /// The masonry combinations use the same dialog with the masonry list and index.
        /// </summary>
        private void OnSelectMasonryLoadCombinations(object sender, RoutedEventArgs e)
        {
            LoadCombinationsDialog dlg = new LoadCombinationsDialog(this, masonryLoadCombinationsList,
                masonryComboIndex);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawResultsViews();
            }
        }

        /// <summary>
        /// The concrete combinations use the same dialog with the concrete list and index.
        /// </summary>
        private void OnSelectConcreteLoadCombinations(object sender, RoutedEventArgs e)
        {
            LoadCombinationsDialog dlg = new LoadCombinationsDialog(this, concreteLoadCombinationsList,
                concreteComboIndex);
            if ((bool)dlg.ShowDialog())
            {
                isDirty = true;
                calculateNow.DoCalculateNow(app, this);
                DrawResultsViews();
            }
        }

        // Help.
        private void OnHelp(object sender, RoutedEventArgs e)
        {
            // Show help.
            string file = "RetainMaster.chm";
            // The help file name is relative, so it is looked up in the process's current working
            // directory; if it is not there, an error message is shown instead.
            FileInfo fileInfo = new FileInfo(file);
            if (fileInfo.Exists)
                FormsHelp.ShowHelp(null, file);
            else
                MessageBox.Show(Properties.Resources.HelpFileMissingError, app.applicationName);
        }

        private void OnAbout(object sender, RoutedEventArgs e)
        {
            AboutBox dlg = new AboutBox(this, app.applicationName,
                app.applicationVersion, app.applicationCopyright);
            dlg.ShowDialog();
        }

        /// <summary>
        /// The menu command always shows the result dialog and resets the automatic check counter.
        /// </summary>
        private void OnCheckForUpdates(object sender, RoutedEventArgs e)
        {
            DoCheckForUpdates(true);
        }

        // Called by MainWindow.OnCheckForUpdates.
        private void DoCheckForUpdates(bool isMenu)
        {
            // The download check runs on every call, even when an automatic call then ends without
            // showing anything.
            bool isNewVersion = false;
            int checkCount = Properties.Settings.Default.CheckForUpdatesCount;
            bool isCritical = false;
            isNewVersion = CheckForUpdates(ref isCritical);
            // Automatic calls count up and return silently until the counter reaches its limit; a
            // critical release uses its own limit, checkCriticalMaximumCount, instead of the
            // normal one. The counter is saved each time so it survives restarts.
            if (!isMenu)
            {
                checkCount++;
                if ((!isCritical && checkCount < Constants.checkForUpdateMaximumCount) || (isCritical && checkCount < Constants.checkForUpdateCriticalMaximumCount))
                {
                    Properties.Settings.Default.CheckForUpdatesCount = checkCount;
                    Properties.Settings.Default.Save();
                    return;
                }
            }
            // Once the limit is reached, or for a menu call, the counter goes back to zero.
            Properties.Settings.Default.CheckForUpdatesCount = 0;
            Properties.Settings.Default.Save();
            // An automatic call shows the dialog only if a newer release was found; a menu call
            // shows it either way.
            if (!isMenu && !isNewVersion)
                return;
            CheckForUpdatesDialog dlg = new CheckForUpdatesDialog(this,
                isNewVersion, isCritical, app.applicationVersionMajor);
            dlg.ShowDialog();
        }

        // Called by MainWindow.DoCheckForUpdates.
        private bool CheckForUpdates(ref bool isCritical)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNodeList majorNodeList = null;
            XmlNodeList majorReleaseNodeList = null;
            int versionNumber = 0;
            int releaseNumber = 0;
            int critNumber = 0;
            bool isNewVersion = false;
            isCritical = false;

            // Get version file from website.
            ServicePointManager.Expect100Continue = true;
            // This sets the protocol for the whole process's ServicePointManager connections, not
            // only this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Any failure to reach or parse the version file is treated as no new version.
            try
            {
                // DTDs are ignored and no resolver is set, so the loaded document does not fetch
                // external resources.
                xmlDoc.XmlResolver = null;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(Properties.Resources.CompanyWebsiteProtocol
                    + Properties.Resources.CompanyWebsite
                    + Properties.Resources.CompanyWebsiteRetainMasterVersionUrl, readerSettings))
                {
                    xmlDoc.Load(reader);
                }
            }
            catch
            {
                return false;
            }

            if (xmlDoc == null)
                return false;

            // Get major version nodes.
            majorNodeList = xmlDoc.GetElementsByTagName("version");
            // Only the first version element whose major child parses to the running major version
            // is examined; the loop breaks after it.
            for (int i = 0; i < majorNodeList.Count; ++i)
            {
                if (majorNodeList[i].SelectSingleNode("major") != null)
                {
                    if (int.TryParse(majorNodeList[i].SelectSingleNode("major").InnerText, out versionNumber))
                    {
                        if (versionNumber == app.applicationVersionMajor)
                        {
                            // Get release version nodes.
                            majorReleaseNodeList = majorNodeList[i].SelectNodes("release");
                            for (int j = 0; j < majorReleaseNodeList.Count; j++)
                            {
                                // Releases whose number is not greater than the running release,
                                // or does not parse, are skipped, and so are their critical flags.
                                // For example, with running release 3 and releases 2 and 4 where 4
                                // has iscritical 1, release 2 is skipped and the result is new
                                // version and critical.
                                if (majorReleaseNodeList[j].SelectSingleNode("number") != null)
                                {
                                    if (!int.TryParse(majorReleaseNodeList[j].SelectSingleNode("number").InnerText, out releaseNumber)
                                        || releaseNumber <= app.applicationVersionRelease)
                                        continue;
                                    isNewVersion = true;
                                }
                                // A release without a number element is not skipped, so its
                                // iscritical value still counts; any nonzero value marks the
                                // update critical.
                                if (majorReleaseNodeList[j].SelectSingleNode("iscritical") != null)
                                {
                                    if (int.TryParse(majorReleaseNodeList[j].SelectSingleNode("iscritical").InnerText, out critNumber))
                                    {
                                        if (critNumber != 0)
                                            isCritical = true;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            // isNewVersion stays false when no matching major version or no newer release exists.
            return isNewVersion;
        }
    }
}
