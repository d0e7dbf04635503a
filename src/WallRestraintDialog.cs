/*
 * Edits a WallRestraint in place. SetValues shows its state with the distance in display units,
 * and the checkbox enables or disables the distance box. OnOK validates the distance, records an
 * undo step and writes both values back into the same object.
 */
using System;
using System.Windows;

namespace RetainMaster
{
  public partial class WallRestraintDialog : Window
  {
    Int32 units;
    WallRestraint wallRestraint;
    MainWindow owner;

    public WallRestraintDialog( MainWindow owner, WallRestraint wallRestraint )
    {
      InitializeComponent();
      this.Owner = owner;
      this.owner = owner;
      this.units = owner.GetUnits();
      this.wallRestraint = wallRestraint;
      SetValues();
    }

    void SetValues()
    {
      Boolean useWallRestraint = false;
      Double distance = 0.0;
      wallRestraint.GetWallRestraint( ref useWallRestraint, ref distance );
      UseWallRestraint.IsChecked = useWallRestraint;
      Distance.Text = ( Utilities.ConvertUnit( distance, Constants.heightUnit, units, Constants.fromDefaultUnit ) ).ToString( "N4" );
      DistanceDim.Text = Utilities.GetUnitString( Constants.heightDecimalUnit, units, false );
      // The distance box is disabled when the restraint is off, though OnOK still reads and saves
      // whatever value it holds.
      Distance.IsEnabled = useWallRestraint;
    }

    void OnUseWallRestraint( Object sender, RoutedEventArgs e )
    {
      if ( UseWallRestraint.IsChecked == false )
      {
        Distance.IsEnabled = false;
        return;
      }
      Distance.IsEnabled = true;
    }

    void OnOK( Object sender, RoutedEventArgs e )
    {
      Boolean useWallRestraint = (Boolean)UseWallRestraint.IsChecked;
      Double distance = Utilities.ConvertUnit( Convert.ToDouble( Distance.Text ), Constants.heightUnit, units );

      // The range check against the minimum and the total stem height runs only while the box is
      // enabled. On an error, focus returns to the box and the dialog stays open.
      if ( Distance.IsEnabled )
        if ( Utilities.IsDialogError( Constants.errorLTMinGTMax, distance, Constants.wallRestraintDistanceMinimum, owner.GetTotalStemHeight(),
          Constants.heightDecimalUnit, units, "N4" ) )
        {
          Distance.Focus();
          return;
        }

      // The undo step is recorded before SetWallRestraint changes the object.
      owner.GetUndoRedoStack().AddUndoRedo( wallRestraint, Constants.undoRedoWallRestraintType, Constants.undoRedoEdit,
        0, owner );
      wallRestraint.SetWallRestraint( useWallRestraint, distance );

      this.DialogResult = true;
    }
  }
}
