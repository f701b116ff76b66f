/*
 * Computes a Money Flow Index line between 0 and 100 and turns it into signals based on direction,
 * level or a change of direction. For each uncounted bar, start sums weighted flow over the
 * previous ExtMFIPeriod steps into two totals and stores 100 − 100 / (1 + negative / positive) in
 * ExtMFIBuffer. DoSignalInner reads that buffer, while DoSignalBridge asks the executor's iMFI for
 * shifts 0 to 2 instead. Level rules use LevelLineForLong together with its mirror,
 * LevelLineForShort.
 */
using System;
using System.ComponentModel;
using System.Text;
using AccountServices;
using App.Security;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;

namespace DrasaVo.BLL.Indicators
{
  [Serializable]
  public class MFI : Indicator
  {
    #region Design
    public override IndicatorCategory Category
    {
      get { return IndicatorCategory.Volume; }
    }

    public override string ShortName
    {
      get { return "MFI"; }
    }

    public override string LongName
    {
      get { return "Money Flow Index"; }
    }

    public override string BasePropDesc
    {
      get 
      {
        StringBuilder str = new StringBuilder();
        str.Append("(");//MFI(1440,14)
        str.Append(MqlExtensions.TimeFrameToName(TimeFrame));
        str.Append(",");
        str.Append(ExtMFIPeriod.ToString());
        str.Append(")");
        return str.ToString();
      }
    }

    /// <summary>
    /// Level rules append both levels, e.g. (MHTL:30,70) when LevelLineForLong is 30; the direction
    /// rules show only their code.
    /// </summary>
    public override string EAPropDesc
    {
      get
      {
        StringBuilder str = new StringBuilder();
        str.Append("(");
        switch (Logic)
        {
          case MFI_Logics.MfiRises:
            str.Append("MR");
            break;
          case MFI_Logics.MfiFalls:
            str.Append("MF");
            break;
          case MFI_Logics.MfiIsHigherThanLevel:
            str.Append("MHTL");
            break;
          case MFI_Logics.MfiIsLowerThanLevel:
            str.Append("MLTL");
            break;
          case MFI_Logics.MfiCrossesLevelUpward:
            str.Append("MCLU");
            break;
          case MFI_Logics.MfiCrossesLevelDownward:
            str.Append("MCLD");
            break;
          case MFI_Logics.MfiChangesItsDirectionUpward:
            str.Append("MCDU");
            break;
          case MFI_Logics.MfiChangesItsDirectionDownward:
            str.Append("MCDD");
            break;
          default:
            throw new NotSupportedException();
        }

        if (LogicUsesLevelLine)
        {
          str.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
        }

        str.Append(")");
        return str.ToString();
      }
    }
    #endregion

    #region Properties
    [DefaultValue(14)]
    [DisplayName("Period")]
    [Category("   (2) Indicator Parameters")]
    public int ExtMFIPeriod { get; set; }

    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue(50.0)]
    [Category("   (3) Signal Parameters")]
    [Browsable(false)]
    [DisplayName("Level Line for Long")]
    public double LevelLineForLong { get; set; }

    /// <summary>
    /// Always mirrors the long level around 50: 30 gives 70, and the default 50 gives 50. There is
    /// no setter.
    /// </summary>
    [Browsable(false)]
    [DisplayName("Level Line for Short")]
    [Category("   (3) Signal Parameters")]
    public double LevelLineForShort
    {
      get { return 100 - LevelLineForLong; }
    }

    #endregion

    #region Not on Design

    private MFI_Logics m_logic;
    [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
    public MFI_Logics Logic { get { return m_logic; } set { m_logic = value; } }

    /// <summary>
    /// True for the four rules that compare against a level; EAPropDesc uses it to decide whether
    /// to print the levels.
    /// </summary>
    private bool LogicUsesLevelLine
    {
      get
      {
        return m_logic == MFI_Logics.MfiIsHigherThanLevel || m_logic == MFI_Logics.MfiIsLowerThanLevel ||
               m_logic == MFI_Logics.MfiCrossesLevelUpward || m_logic == MFI_Logics.MfiCrossesLevelDownward;
      }
    }

    /// <summary>
    /// Needs ExtMFIPeriod bars, because each value looks that many bars back.
    /// </summary>
    public override int RequiredBars
    {
      get
      { return ExtMFIPeriod; }
    }

    public override bool IsOrderTypeIsSafeOrEmpty
    {
      get
      {
        return false;
      }
    }


    /// <summary>
    /// Accepts every setting; no bound is checked on the period or on the levels.
    /// </summary>
    public override void CheckInputParameters()
    {
    }

    private Series<double> ExtMFIBuffer;
    protected override int init()
    {
      separateWindow = true;
      //---- indicators
      plotBuffers.SetBuffer(0, ref ExtMFIBuffer);
      plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.Magenta);
      //---- name for DataWindow and indicator subwindow label
      string short_name = "MFI(" + ExtMFIPeriod + ")";
      plotBuffers.SetIndicatorName(short_name);
      plotBuffers.SetLabel(0, short_name);
      plotBuffers.SetFirstBar(0, ExtMFIPeriod);

      return (0);
    }

    protected override int start()
    {
      // Unless there are more bars than the period, nothing is written.
      if (Bars <= ExtMFIPeriod)
        return (0);

      int i;
      int counted_bars = GetBufferCount();
      //---- point before the initial
      i = Bars - ExtMFIPeriod - 1;
      // Once more bars are counted than the period, only the uncounted bars are recomputed; e.g.
      // Bars 101 with 100 counted gives i = 0.
      if (counted_bars > ExtMFIPeriod)
        i = Bars - counted_bars - 1;
      while (i >= 0)
      {
        double negative_flow_sum = 0.0;
        double positive_flow_sum = 0.0;

        // prevPrice starts as the average of bar i's three values, then steps back one bar for
        // each k.
        double prevPrice = (GetBarSeriesValue(i) + GetBarPriceValue(i) + GetBarRawValue(i)) / 3.0;
        for (int k = 0; k < ExtMFIPeriod; k++)
        {
          double price = (GetBarSeriesValue(i + k + 1) + GetBarPriceValue(i + k + 1) + GetBarRawValue(i + k + 1)) / 3.0;
          // When the newer bar's average exceeds the older bar's, GetBarIntValue of the newer bar
          // times its average goes to negative_flow_sum. When it is lower, the product goes to
          // positive_flow_sum, and equal averages add to neither.
          if (prevPrice > price)
            negative_flow_sum += GetBarIntValue(i + k) * prevPrice;
          else
            if (prevPrice < price)
              positive_flow_sum += GetBarIntValue(i + k) * prevPrice;
          prevPrice = price;
        }
        // Example: negative 300 and positive 100 give 100 − 100 / 4 = 75; zero positive flow gives
        // 100 and avoids a division by zero.
        if (positive_flow_sum != 0.0)
          ExtMFIBuffer[i] = 100.0 - 100.0 / (1.0 + negative_flow_sum / positive_flow_sum);
        else
          ExtMFIBuffer[i] = 100.0;
        i--;
      }
      //---- done
      return (0);
    }

    /// <summary>
    /// Each Logic value maps to one buffer helper at shift 0, and the level rules pass the long
    /// level together with its mirror.
    /// </summary>
    protected override SignalDirection DoSignalInner(SignalDirection dir)
    {
      switch (Logic)
      {
        case MFI_Logics.MfiRises:
          return RisingVsPrevious(0, ExtMFIBuffer);
        case MFI_Logics.MfiFalls:
          return FallingVsPrevious(0, ExtMFIBuffer);
        case MFI_Logics.MfiIsHigherThanLevel:
          return ValueVsTwoLevels(0, ExtMFIBuffer, LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiIsLowerThanLevel:
          return InvertedTwoLevels(0, ExtMFIBuffer, LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiCrossesLevelUpward:
          return CrossOverLevels(0, ExtMFIBuffer, LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiCrossesLevelDownward:
          return CrossUnderLevels(0, ExtMFIBuffer, LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiChangesItsDirectionUpward:
          return ReversalUpFromTwoBars(0, ExtMFIBuffer);
        case MFI_Logics.MfiChangesItsDirectionDownward:
          return ReversalDownFromTwoBars(0, ExtMFIBuffer);
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// The same mapping on iMFI values: direction and crossing rules compare shifts 0 and 1, and
    /// the change-of-direction rules use shifts 0 to 2.
    /// </summary>
    protected override SignalDirection DoSignalBridge(SignalDirection dir)
    {
      switch (Logic)
      {
        case MFI_Logics.MfiRises:
          return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
        case MFI_Logics.MfiFalls:
          return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
        case MFI_Logics.MfiIsHigherThanLevel:
          return ValueVsTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiIsLowerThanLevel:
          return InvertedTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiCrossesLevelUpward:
          return CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiCrossesLevelDownward:
          return CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
        case MFI_Logics.MfiChangesItsDirectionUpward:
          return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
        case MFI_Logics.MfiChangesItsDirectionDownward:
          return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
        default:
          throw new NotSupportedException();
      }
    }

    private double GetExecutorValue(int shift)
    {
      return mqlExecuter.iMFI(null, TimeFrame, ExtMFIPeriod, shift);
    }

    #endregion
  }
}
