/*
 * Computes an Average True Range line and turns it into signals. start fills TempBuffer with each
 * bar's range, in pips when ResultsAsPip is set. It then smooths TempBuffer into AtrBuffer with
 * iMAOnArray over AtrPeriod bars, using MA_Method. DoSignalInner reads AtrBuffer, while
 * DoSignalBridge reads iATR values from the executor instead, passing them through ToPoints in pip
 * mode just as TempBuffer is divided by Point. Logic picks the rule: keep the value within
 * Minimum..Maximum, or check whether it rises or falls.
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
  public class ATR : Indicator
  {
    #region Design

    public override IndicatorCategory Category
    {
      get { return IndicatorCategory.Volatility; }
    }

    public override string ShortName
    {
      get { return "ATR"; }
    }

    public override string LongName
    {
      get { return "Average True Range"; }
    }

    /// <summary>
    /// Yields text such as (timeframe name,14,method name), listing the timeframe, the period and
    /// the averaging method.
    /// </summary>
    public override string BasePropDesc
    {
      get
      {
        StringBuilder str = new StringBuilder();
        str.Append("(");
        str.Append(MqlExtensions.TimeFrameToName(TimeFrame));
        str.Append(",");
        str.Append(AtrPeriod);
        str.Append(",");
        str.Append(MqlExtensions.MethodToName(MA_Method));
        str.Append(")");
        return str.ToString();
      }
    }

    /// <summary>
    /// Encodes the signal rule, e.g. (SIL:0-100) for the level rule with the default bounds; any
    /// other Logic value throws.
    /// </summary>
    public override string EAPropDesc
    {
      get
      {
        StringBuilder str = new StringBuilder();
        str.Append("(");
        switch (Logic)
        {
          case ATR_Logics.SafeIfAtrIsInLevels: str.AppendFormat("SIL:{0}-{1}", Minimum, Maximum); break;
          case ATR_Logics.SafeIfAtrRises: str.Append("SIR"); break;
          case ATR_Logics.SafeIfAtrFalls: str.Append("SIF"); break;
          default:
            throw new NotSupportedException();
        }
        str.Append(")");
        return str.ToString();
      }
    }

    #endregion

    #region Properties
    [DisplayName("Period")]
    [DefaultValue(14)]
    [Category("   (2) Indicator Parameters")]
    public int AtrPeriod { get; set; }

    /// <summary>
    /// Switches both TempBuffer and the executor values from price units to pips, via Point and
    /// ToPoints.
    /// </summary>
    [DefaultValue(true)]
    [DisplayName("Results as Pip")]
    [Category("   (2) Indicator Parameters")]
    public bool ResultsAsPip { get; set; }

    [DefaultValue(0)]
    [Category("   (3) Signal Parameters")]
    [Browsable(false)]
    public int Minimum { get; set; }

    [DefaultValue(100)]
    [Category("   (3) Signal Parameters")]
    [Browsable(false)]
    public int Maximum { get; set; }

    #endregion

    #region Not on Design

    private ATR_Logics m_logic;
    [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
    public ATR_Logics Logic { get { return m_logic; } set { m_logic = value; } }
    [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
    public MQLConstants.MA_METHODS MA_Method { get; set; }
    private bool LogicUsesLevels
    {
      get { return m_logic == ATR_Logics.SafeIfAtrIsInLevels; }
    }

    /// <summary>
    /// The indicator asks for AtrPeriod bars, the window that the average in start spans.
    /// </summary>
    public override int RequiredBars
    {
      get
      { return AtrPeriod; }
    }

    /// <summary>
    /// ATR reports true here, while Envelopes and MFI report false.
    /// </summary>
    public override bool IsOrderTypeIsSafeOrEmpty
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Bounds are checked only for the level rule, where equal Minimum and Maximum pass; the other
    /// rules accept any bounds.
    /// </summary>
    public override void CheckInputParameters()
    {
      if (LogicUsesLevels)
      {
        if (Minimum < 0) throw new ValidationException("Minimum must be bigger than zero.");
        if (Maximum < 0) throw new ValidationException("Maximum must be bigger than zero.");
        if (Minimum > Maximum) throw new ValidationException("Maximum must be bigger than minimum.");
      }
    }

    private Series<double> AtrBuffer;
    private Series<double> TempBuffer;

    protected override int init()
    {
      separateWindow = true;

      // Buffer 0 is the plotted ATR; buffer 1 holds the unsmoothed ranges and is drawn with
      // DRAW_NONE.
      plotBuffers.SetBuffer(0, ref AtrBuffer);
      plotBuffers.SetBuffer(1, ref TempBuffer);

      plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_DASH, 2, LineSettings.Yellow);
      plotBuffers.SetDrawStyle(1, DrawType.DRAW_NONE, BufferStyle.STYLE_EMPTY, -1, LineSettings.None);

      plotBuffers.SetLabel(0, "ATR");

      plotBuffers.SetIndicatorName("ATR(" + AtrPeriod + ")");
      if (ResultsAsPip)
      {
        plotBuffers.SetStartIndex(2);
      }
      else
      {
        plotBuffers.SetStartIndex(Digits);
      }
      return (0);
    }

    protected override int start()
    {
      int pos;

      // Bars already counted are skipped, so pos starts at the oldest bar still missing; e.g. Bars
      // 500 with 498 counted gives pos 1, and bars 1 and 0 are filled.
      int counted_bars = GetBufferCount();
      pos = Bars - counted_bars - 1;
      while (pos >= 0)
      {
        double high = GetBarSeriesValue(pos);
        double low = GetBarPriceValue(pos);
        // The oldest bar has no older bar to read from, so its range is just high minus low.
        if (pos == Bars - 1)
        {
          if (ResultsAsPip)
          {
            TempBuffer[pos] = ((high - low) / Point);
          }
          else
          {
            TempBuffer[pos] = high - low;
          }
          pos--;
          continue;
        }
        // Index pos + 1 is the older neighbour. Example: high 1.2050, low 1.2010 and prevclose
        // 1.2070 give 1.2070 − 1.2010 = 0.0060, which is 60 in pip mode with Point 0.0001.
        double prevclose = GetBarRawValue(pos + 1);
        if (ResultsAsPip)
        {
          TempBuffer[pos] = (mqlExecuter.MathMax(high, prevclose) - mqlExecuter.MathMin(low, prevclose)) / Point;
        }
        else
        {
          TempBuffer[pos] = mqlExecuter.MathMax(high, prevclose) - mqlExecuter.MathMin(low, prevclose);
        }
        pos--;
      }

      // Stepping back one counted bar makes the newest previously averaged bar compute again;
      // indices 0 to limit − 1 are averaged.
      if (counted_bars > 0) counted_bars -= 1;
      int limit = Bars - counted_bars;
      pos = 0;
      while (pos < limit)
      {
        // Each point is the MA_Method average of AtrPeriod TempBuffer values taken at shift pos.
        AtrBuffer[pos] = mqlExecuter.iMAOnArray(TempBuffer, Bars, AtrPeriod, 0, MA_Method, pos);
        pos++;
      }
      return (0);
    }

    /// <summary>
    /// A rising or falling check that returns any result other than the default means the condition
    /// held. In that case the code returns NoSignal, otherwise it returns USER_SIGNAL_SHORT.
    /// </summary>
    protected override SignalDirection DoSignalInner(SignalDirection dir)
    {
      switch (Logic)
      {
        case ATR_Logics.SafeIfAtrIsInLevels:
          return BandWithPreviousSignal(0, AtrBuffer, Maximum, Minimum, dir);
        case ATR_Logics.SafeIfAtrRises:
          if (RisingVsPrevious(0, AtrBuffer) != default(SignalDirection))
            return SignalDirection.NoSignal;
          return SignalDirection.USER_SIGNAL_SHORT;
        case ATR_Logics.SafeIfAtrFalls:
          if (FallingVsPrevious(0, AtrBuffer) != default(SignalDirection))
            return SignalDirection.NoSignal;
          return SignalDirection.USER_SIGNAL_SHORT;
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Applies the same rules to executor values: the band rule uses shift 0 alone, and the rising
    /// and falling rules compare shift 0 with shift 1.
    /// </summary>
    protected override SignalDirection DoSignalBridge(SignalDirection dir)
    {
      switch (Logic)
      {
        case ATR_Logics.SafeIfAtrIsInLevels:
          return BandWithPreviousSignalValues(GetExecutorValue(0), Maximum, Minimum, dir);
        case ATR_Logics.SafeIfAtrRises:
          if (ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1)) != default(SignalDirection))
            return SignalDirection.NoSignal;
          return SignalDirection.USER_SIGNAL_SHORT;
        case ATR_Logics.SafeIfAtrFalls:
          if (ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1)) != default(SignalDirection))
            return SignalDirection.NoSignal;
          return SignalDirection.USER_SIGNAL_SHORT;
        default:
          throw new NotSupportedException();
      }
    }

    private double GetExecutorValue(int shift)
    {
      double value = mqlExecuter.iATR(null, TimeFrame, AtrPeriod, shift);
      return ResultsAsPip ? ToPoints(value) : value;
    }
    #endregion
  }
}
