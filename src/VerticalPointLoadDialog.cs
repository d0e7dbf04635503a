/*
 * Shows the stored vertical point load of each kind, plus its eccentricity, for editing and writes
 * the edited values back to the owner window. The constructor reads the unit setting and the
 * current loads. SetValues then fills each text box with the magnitude in display units and sets
 * each button's arrow from the value's sign. Clicking a button flips its arrow through
 * GetButtonArrow. OnOK parses the boxes back to default units, restores each sign from its arrow,
 * records an undo step and hands the new array to the owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
  public partial class VerticalPointLoadDialog : Window
  {
    /// <summary>
    /// Unit setting read once from the owner at construction; both the display conversion in
    /// SetValues and the parsing in OnOK use it.
    /// </summary>
    int units;
    /// <summary>
    /// Only passed to the undo stack in OnOK; the edited values reach the model through
    /// owner.SetLoads instead.
    /// </summary>
    readonly Loads loads;
    readonly MainWindow owner;

    public VerticalPointLoadDialog( MainWindow owner, Loads loads )
    {
      InitializeComponent();
      this.loads = loads;
      this.Owner = owner;
      this.owner = owner;
      this.Title = Properties.Resources.LoadsVerticalPointLoadsTitle + " - " + Properties.Resources.LoadsVerticalPointLoadsShortTitle;
      // Units must be set before SetValues, which converts every value with them.
      units = owner.GetUnits();
      this.SetValues( loads.GetLoads( Constants.verticalPointLoadID ) );
    }

    void SetValues( Double[] loads )
    {
      // Values are returned from GetLoads as follows:
      // loads[0] = dead load
      // loads[1] = live load
      // loads[2] = snow load
      // loads[3] = wind load
      // loads[4] = seismic load
      // loads[5] = eccentricity
      DeadDim.Text = Utilities.GetUnitString( Constants.forceUnits, units, false );
      LiveDim.Text = Utilities.GetUnitString( Constants.forceUnits, units, false );
      SnowDim.Text = Utilities.GetUnitString( Constants.forceUnits, units, false );
      WindDim.Text = Utilities.GetUnitString( Constants.forceUnits, units, false );
      SeismicDim.Text = Utilities.GetUnitString( Constants.forceUnits, units, false );
      EccDim.Text = Utilities.GetUnitString( Constants.distanceUnits, units, false );

      // Only the magnitude is shown, rounded to one decimal in display units, while the sign lives
      // in the button arrow. A dead load of -5 in default units shows its converted absolute value
      // with DeadButton pointing up. Because the box keeps the rounded text, OnOK saves the
      // rounded value even if the user edits nothing.
      DeadLoad.Text = (Utilities.ConvertUnit( Math.Abs( loads[Constants.vpDead] ), Constants.forceUnits, units, Constants.fromDefaultUnit )).ToString( "N1" );
      LiveLoad.Text = (Utilities.ConvertUnit( Math.Abs( loads[Constants.vpLive] ), Constants.forceUnits, units, Constants.fromDefaultUnit )).ToString( "N1" );
      SnowLoad.Text = (Utilities.ConvertUnit( Math.Abs( loads[Constants.vpSnow] ), Constants.forceUnits, units, Constants.fromDefaultUnit )).ToString( "N1" );
      WindLoad.Text = (Utilities.ConvertUnit( Math.Abs( loads[Constants.vpWind] ), Constants.forceUnits, units, Constants.fromDefaultUnit )).ToString( "N1" );
      SeismicLoad.Text = (Utilities.ConvertUnit( Math.Abs( loads[Constants.vpSeismic] ), Constants.forceUnits, units, Constants.fromDefaultUnit )).ToString( "N1" );
      // Eccentricity keeps four decimals, so it loses less to rounding than the forces do.
      Ecc.Text = (Utilities.ConvertUnit( Math.Abs( loads[Constants.vpEcc] ), Constants.distanceUnits, units, Constants.fromDefaultUnit )).ToString( "N4" );

      // The test is >= 0, so a zero value gets the positive arrow: down for forces, left for
      // eccentricity.
      DeadButton.Content = this.GetButtonArrow( "DeadButton", loads[Constants.vpDead] >= 0 );
      LiveButton.Content = this.GetButtonArrow( "LiveButton", loads[Constants.vpLive] >= 0 );
      SnowButton.Content = this.GetButtonArrow( "SnowButton", loads[Constants.vpSnow] >= 0 );
      WindButton.Content = this.GetButtonArrow( "WindButton", loads[Constants.vpWind] >= 0 );
      SeismicButton.Content = this.GetButtonArrow( "SeismicButton", loads[Constants.vpSeismic] >= 0 );
      EccButton.Content = this.GetButtonArrow( "EccButton", loads[Constants.vpEcc] >= 0 );
    }

    void OnArrowButtonClick( Object sender, RoutedEventArgs e )
    {
      // The button's Name picks the case in GetButtonArrow, and passing no sign makes it toggle
      // from the current arrow.
      String name = ( (FrameworkElement)sender ).Name;
      ( (Button)sender ).Content = GetButtonArrow( name );
    }

    /// <summary>
    /// Returns the arrow resource for the named button. With isPositive given, true picks Down
    /// (Left for eccentricity) and false picks Up (Right). With isPositive null it flips: the
    /// button's current Content is compared by reference to the Down or Left resource, and anything
    /// else, such as Up or unset content, yields Down or Left. A name matching no case returns
    /// null.
    /// </summary>
    Object GetButtonArrow( String name, Boolean? isPositive = null )
    {
      Object arrow = null;
      switch ( name )
      {
        case "DeadButton":
          if ( isPositive == true )
          {
            arrow = this.FindResource( "DeadArrowDown" );
            break;
          }
          if ( isPositive == false )
          {
            arrow = this.FindResource( "DeadArrowUp" );
            break;
          }
          if ( DeadButton.Content == this.FindResource( "DeadArrowDown" ) )
          {
            arrow = this.FindResource( "DeadArrowUp" );
            break;
          }
          arrow = this.FindResource( "DeadArrowDown" );
          break;
        case "LiveButton":
          if ( isPositive == true )
          {
            arrow = this.FindResource( "LiveArrowDown" );
            break;
          }
          if ( isPositive == false )
          {
            arrow = this.FindResource( "LiveArrowUp" );
            break;
          }
          if ( LiveButton.Content == this.FindResource( "LiveArrowDown" ) )
          {
            arrow = this.FindResource( "LiveArrowUp" );
            break;
          }
          arrow = this.FindResource( "LiveArrowDown" );
          break;
        case "SnowButton":
          if ( isPositive == true )
          {
            arrow = this.FindResource( "SnowArrowDown" );
            break;
          }
          if ( isPositive == false )
          {
            arrow = this.FindResource( "SnowArrowUp" );
            break;
          }
          if ( SnowButton.Content == this.FindResource( "SnowArrowDown" ) )
          {
            arrow = this.FindResource( "SnowArrowUp" );
            break;
          }
          arrow = this.FindResource( "SnowArrowDown" );
          break;
        case "WindButton":
          if ( isPositive == true )
          {
            arrow = this.FindResource( "WindArrowDown" );
            break;
          }
          if ( isPositive == false )
          {
            arrow = this.FindResource( "WindArrowUp" );
            break;
          }
          if ( WindButton.Content == this.FindResource( "WindArrowDown" ) )
          {
            arrow = this.FindResource( "WindArrowUp" );
            break;
          }
          arrow = this.FindResource( "WindArrowDown" );
          break;
        case "SeismicButton":
          if ( isPositive == true )
          {
            arrow = this.FindResource( "SeismicArrowDown" );
            break;
          }
          if ( isPositive == false )
          {
            arrow = this.FindResource( "SeismicArrowUp" );
            break;
          }
          if ( SeismicButton.Content == this.FindResource( "SeismicArrowDown" ) )
          {
            arrow = this.FindResource( "SeismicArrowUp" );
            break;
          }
          arrow = this.FindResource( "SeismicArrowDown" );
          break;
        case "EccButton":
          if ( isPositive == true )
          {
            arrow = this.FindResource( "EccArrowLeft" );
            break;
          }
          if ( isPositive == false )
          {
            arrow = this.FindResource( "EccArrowRight" );
            break;
          }
          // Eccentricity uses left and right arrows in place of down and up, with left as the
          // positive direction.
          if ( EccButton.Content == this.FindResource( "EccArrowLeft" ) )
          {
            arrow = this.FindResource( "EccArrowRight" );
            break;
          }
          arrow = this.FindResource( "EccArrowLeft" );
          break;
      }
      return arrow;
    }

    void OnOK( Object sender, RoutedEventArgs e )
    {
      // Indexed by the vp constants; any slot not assigned below stays 0.
      Double[] newLoads = new Double[Constants.loadCount];
      newLoads[Constants.vpDead] = Utilities.ConvertUnit( Convert.ToDouble( DeadLoad.Text ), Constants.forceUnits, units );
      newLoads[Constants.vpLive] = Utilities.ConvertUnit( Convert.ToDouble( LiveLoad.Text ), Constants.forceUnits, units );
      newLoads[Constants.vpSnow] = Utilities.ConvertUnit( Convert.ToDouble( SnowLoad.Text ), Constants.forceUnits, units );
      newLoads[Constants.vpWind] = Utilities.ConvertUnit( Convert.ToDouble( WindLoad.Text ), Constants.forceUnits, units );
      newLoads[Constants.vpSeismic] = Utilities.ConvertUnit( Convert.ToDouble( SeismicLoad.Text ), Constants.forceUnits, units );
      newLoads[Constants.vpEcc] = Utilities.ConvertUnit( Convert.ToDouble( Ecc.Text ), Constants.distanceUnits, units );

      // Signs are restored from the arrows after conversion: Up (Right for eccentricity) means
      // negative, so a converted magnitude of 5 with DeadArrowUp is stored as -5.
      if ( DeadButton.Content == this.FindResource( "DeadArrowUp" ) )
        newLoads[Constants.vpDead] *= -1.0;
      if ( LiveButton.Content == this.FindResource( "LiveArrowUp" ) )
        newLoads[Constants.vpLive] *= -1.0;
      if ( SnowButton.Content == this.FindResource( "SnowArrowUp" ) )
        newLoads[Constants.vpSnow] *= -1.0;
      if ( WindButton.Content == this.FindResource( "WindArrowUp" ) )
        newLoads[Constants.vpWind] *= -1.0;
      if ( SeismicButton.Content == this.FindResource( "SeismicArrowUp" ) )
        newLoads[Constants.vpSeismic] *= -1.0;
      if ( EccButton.Content == this.FindResource( "EccArrowRight" ) )
        newLoads[Constants.vpEcc] *= -1.0;

      // The undo step is added before SetLoads so it is recorded while the loads still hold their
      // pre-edit values.
      owner.GetUndoRedoStack().AddUndoRedo( loads, Constants.undoRedoLoadsType, Constants.undoRedoEdit,
        Constants.verticalPointLoadID, owner );
      owner.SetLoads( newLoads, Constants.verticalPointLoadID );

      // Setting DialogResult closes the modal dialog and makes ShowDialog return true.
      this.DialogResult = true;
    }
  }
}
