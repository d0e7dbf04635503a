/*
 * Lists every load combination of one category as a checkbox so the user can choose which are
 * selected. The category code picks the window title and, on OK, the undo type. Checkbox i in the
 * grid stands for list entry i, and both the check-all helpers and OnOK rely on the grid holding
 * only these checkboxes in list order. OK rejects an all-unchecked choice, records an undo entry,
 * then writes each checkbox state back into the list passed in, changing it in place.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster {
	public partial class LoadCombinationsDialog : Window {

		// Member variables
		private int units;
		private int loadCombinationsType;
		private MainWindow owner;
		
		// Lists
		private List<LoadCombination> loadCombinationsList;

		public LoadCombinationsDialog(MainWindow owner, List<LoadCombination> loadCombinationsList, int loadCombinationsType) {
			InitializeComponent();

			Owner = owner;
			// Kept typed as MainWindow, beside the WPF Owner, for GetUnits and the undo stack.
			this.owner = owner;
			this.loadCombinationsList = loadCombinationsList;

			// An unrecognized category code leaves the title unchanged.
			switch (loadCombinationsType) {
				case Constants.stabilityLoadCombinationsListType:
					Title = Properties.Resources.DialogSelectStabilityLCTitle;
					break;
				case Constants.masonryLoadCombinationsListType:
					Title = Properties.Resources.DialogSelectMasonryLCTitle;
					break;
				case Constants.concreteLoadCombinationsListType:
					Title = Properties.Resources.DialogSelectConcreteLCTitle;
					break;
			}
			
			units = owner.GetUnits();
			this.loadCombinationsType = loadCombinationsType;
			SetValues();
		}
		
		private void SetValues() {
			int loadCombinationsListLength = loadCombinationsList.Count;

			for (int i = 0; i < loadCombinationsListLength; i++) {
				// Sizing row i right after adding a row works because each pass appends exactly
				// one row, so the new row's index is i.
				LoadCombinationsGrid.RowDefinitions.Add(new RowDefinition());
				LoadCombinationsGrid.RowDefinitions[i].Height = GridLength.Auto;
				
				CheckBox checkBox = new CheckBox();
				checkBox.SetValue(Grid.ColumnProperty, 0);
				checkBox.SetValue(Grid.RowProperty, i);
				checkBox.Content = loadCombinationsList[i].GetName();
				checkBox.IsChecked = loadCombinationsList[i].GetIsSelected();
				checkBox.Margin = new Thickness(0, 2, 0, 2);
				
				LoadCombinationsGrid.Children.Add(checkBox);
			}
		}

		private void OnCheckAll(object sender, RoutedEventArgs e) {
			SetCheck(true);
		}

		private void OnUncheckAll(object sender, RoutedEventArgs e) {
			SetCheck(false);
		}

		private void SetCheck(bool isChecked) {
			int numGridChildren = LoadCombinationsGrid.Children.Count;

			for (int i = 0; i < numGridChildren; i++) {
				((System.Windows.Controls.Primitives.ToggleButton)LoadCombinationsGrid.Children[i]).IsChecked = isChecked;
			}
		}

		private void OnOK(object sender, RoutedEventArgs e) {
			int i;
			int numGridChildren = LoadCombinationsGrid.Children.Count;
			bool isAnyChecked = false;
			// Stays -1 when the category code matches none of the three cases.
			int undoRedoObjectType = -1;

			switch (loadCombinationsType) {
				case Constants.stabilityLoadCombinationsListType:
					undoRedoObjectType = Constants.undoRedoStabilityLoadCombinationsType;
					break;
				case Constants.masonryLoadCombinationsListType:
					undoRedoObjectType = Constants.undoRedoMasonryLoadCombinationsType;
					break;
				case Constants.concreteLoadCombinationsListType:
					undoRedoObjectType = Constants.undoRedoConcreteLoadCombinationsType;
					break;
			}
			
			// Check that at least one load combination is checked
			for (i = 0; i < numGridChildren; i++) {
				if ((bool)((System.Windows.Controls.Primitives.ToggleButton)LoadCombinationsGrid.Children[i]).IsChecked) {
					isAnyChecked = true;
					break;
				}
			}
			
			// With nothing checked, an error is shown and the dialog stays open with the list
			// untouched.
			if (!isAnyChecked) {
				Utilities.IsDialogError(Constants.errorAtLeastOneChecked, 0, 0, 0, 0, 0, "");
				return;
			}
			
			// Called before any selection is written, so it receives the list as it stood before
			// this OK.
			owner.GetUndoRedoStack().AddUndoRedo(loadCombinationsList, undoRedoObjectType, Constants.undoRedoEdit, 0, owner, false, true);
			
			for (i = 0; i < numGridChildren; i++) {
				loadCombinationsList[i].SetSelected((bool)((System.Windows.Controls.Primitives.ToggleButton)LoadCombinationsGrid.Children[i]).IsChecked);
			}
			
			// Setting DialogResult closes the window and reports acceptance to the caller of
			// ShowDialog.
			DialogResult = true;
		}
	}
}
