/*
 * Computes an upper and a lower band by scaling a moving average up and down by Deviation percent,
 * then maps price against those bands to signals. start refreshes both buffers from iMA for the
 * bars not yet counted. DoSignalInner reads those buffers, while DoSignalBridge asks the
 * executor's iEnvelopes for each band at shifts 0 and 1. Logic selects one of six rules: price
 * beyond a band, or price crossing the upper or lower band in either direction.
 * CheckInputParameters bounds MA_Period and Deviation.
 */
using System;
using System.ComponentModel;
using System.Text;
using AccountServices;
using App.Security;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;
using Trading.DataParsing;

namespace DrasaVo.BLL.Indicators
{
  [Serializable]
  public class Envelopes : Indicator
  {
    #region Design
    public override IndicatorCategory Category
    {
      get { return IndicatorCategory.Volatility; }
    }

    public override string ShortName
    {
      get { return "Env"; }
    }

    public override string LongName
    {
      get { return "Envelopes"; }
    }

    /// <summary>
    /// Gives text such as (timeframe,14,0.1,0,method,price), in the order period, deviation, shift,
    /// method, applied price.
    /// </summary>
    public override string BasePropDesc
    {
      get
      {
        StringBuilder str = new StringBuilder();
        str.Append("(");
        str.Append(MqlExtensions.TimeFrameToName(TimeFrame));
        str.Append(",");
        str.Append(MA_Period);
        str.Append(",");
        str.Append(Deviation);
        str.Append(",");
        str.Append(MA_Shift);
        str.Append(",");
        str.Append(MqlExtensions.MethodToName(MA_Method));
        str.Append(",");
        str.Append(MqlExtensions.PriceToName(Applied_Price));
        str.Append(")");

        return str.ToString();
      }
    }

    /// <summary>
    /// Encodes only Logic, e.g. (PCUU) for price crossing the upper band upward; any other value
    /// throws.
    /// </summary>
    public override string EAPropDesc
    {
      get
      {
        StringBuilder str = new StringBuilder();
        str.Append("(");
        switch (Logic)
        {
          case Envelopes_Logics.PriceIsHigherThanUpperBand:
            str.Append("PHTU");
            break;
          case Envelopes_Logics.PriceIsLowerThanLowerBand:
            str.Append("PLTL");
            break;
          case Envelopes_Logics.PriceCrossesUpperBandUpward:
            str.Append("PCUU");
            break;
          case Envelopes_Logics.PriceCrossesUpperBandDownward:
            str.Append("PCUD");
            break;
          case Envelopes_Logics.PriceCrossesLowerBandUpward:
            str.Append("PCLU");
            break;
          case Envelopes_Logics.PriceCrossesLowerBandDownward:
            str.Append("PCLD");
            break;
          default:
            throw new NotSupportedException();
        }
        str.Append(")");
        return str.ToString();
      }
    }
    #endregion

    #region Propertues

    [Category("   (2) Indicator Parameters")]
    [DefaultValue(14)]
    [DisplayName("MA Period")]
    public int MA_Period { get; set; }

    [Category("   (2) Indicator Parameters")]
    [DisplayName("MA Shift")]
    [DefaultValue(0)]
    public int MA_Shift { get; set; }

    /// <summary>
    /// Read as a percent: start multiplies the average by 1 plus or minus Deviation / 100.
    /// </summary>
    [DisplayName("Deviation (%)")]
    [DefaultValue(0.1)]
    [Category("   (2) Indicator Parameters")]
    public double Deviation { get; set; }
    #endregion

    #region Not on Design

    private Envelopes_Logics m_logic;
    [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
    public Envelopes_Logics Logic { get { return m_logic; } set { m_logic = value; } }
    [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
    public MQLConstants.MA_METHODS MA_Method { get; set; }
    [Category("   (2) Indicator Parameters"), DisplayName("Applied Price"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
    public MQLConstants.APPLY_PRICES Applied_Price { get; set; }

    /// <summary>
    /// Needs MA_Period bars, which matches the early return in start when Bars does not exceed
    /// MA_Period.
    /// </summary>
    public override int RequiredBars
    {
      get
      { return MA_Period; }
    }

    public override bool IsOrderTypeIsSafeOrEmpty
    {
      get
      {
        return false;
      }
    }
    /// <summary>
    /// Each failing check appends its message, and a single ValidationException carries them all;
    /// e.g. MA_Period 1 with Deviation 200 reports both problems at once.
    /// </summary>
    public override void CheckInputParameters()
    {
      StringBuilder str = new StringBuilder();
      if (MA_Period < 2)
        str.Append("MA Period must be bigger than 2.");
      if (Deviation < 0.1)
        str.Append("Deviation must be bigger than 0.1");
      if (Deviation > 100.0)
        str.Append("Deviation must be smaller than 100");

      if (str.Length > 0)
        throw new ValidationException("" + str);
    }




    /// <summary>
    /// Only start writes the two band buffers, and DoSignalInner reads them; ExtCountedBars holds
    /// the counted-bar figure while start runs.
    /// </summary>
    private Series<double> ExtMapBufferUpper;
    private Series<double> ExtMapBufferLower;
    private int ExtCountedBars;
    protected override int init()
    {
      //---- indicators
      plotBuffers.SetBuffer(0, ref ExtMapBufferUpper);
      plotBuffers.SetBuffer(1, ref ExtMapBufferLower);
      plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.Red);
      plotBuffers.SetDrawStyle(1, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.Blue);
      // Both bands are shifted the same way, so the shifted lines line up with the shift passed to
      // iEnvelopes in GetExecutorValue.
      plotBuffers.SetShiftBar(0, MA_Shift);
      plotBuffers.SetShiftBar(1, MA_Shift);
      plotBuffers.SetStartIndex(Digits);
      // The bands begin at bar MA_Period − 1, e.g. 13 for the default period of 14.
      int i = MA_Period - 1;
      plotBuffers.SetFirstBar(0, i);
      plotBuffers.SetFirstBar(1, i);
      //---- name for DataWindow and indicator subwindow label
      plotBuffers.SetIndicatorName("Env(" + MA_Period + ")");
      plotBuffers.SetLabel(0, "Env(" + MA_Period + ")Upper");
      plotBuffers.SetLabel(1, "Env(" + MA_Period + ")Lower");

      return (0);
    }

    protected override int start()
    {
      // With too few bars, nothing is written to either buffer.
      if (Bars <= MA_Period)
        return (0);
      ExtCountedBars = GetBufferCount();
      // A negative count is passed back as -1 without writing.
      if (ExtCountedBars < 0)
        return (-1);
      //---- last counted bar will be recounted
      if (ExtCountedBars > 0)
        ExtCountedBars--;
      // pos bars from index 0 are refilled; e.g. Bars 500 with 498 counted becomes 497, so pos is
      // 3 and indices 0 to 2 are recomputed.
      int pos = Bars - ExtCountedBars;
      for (int i = 0; i < pos; i++)
      {
        // The average here is read with shift 0 on the chart's timeframe, so the buffers differ
        // from GetExecutorValue, which uses TimeFrame and MA_Shift. For example, with a deviation of 0.1 and an
        // average of 1.2000, the upper band is 1.2012 and the lower band is 1.1988.
        ExtMapBufferUpper[i] = (1.0 + Deviation / 100) * mqlExecuter.iMA(null, BLL.MQLConstants.TIME_FRAMES.UserByChart, MA_Period, 0, MA_Method, Applied_Price, i);
        ExtMapBufferLower[i] = (1.0 - Deviation / 100) * mqlExecuter.iMA(null, BLL.MQLConstants.TIME_FRAMES.UserByChart, MA_Period, 0, MA_Method, Applied_Price, i);
      }
      return (0);
    }

    /// <summary>
    /// Upper-band rules pass the upper buffer first and the lower buffer second, while lower-band
    /// rules swap that order, so each helper receives the band under test first.
    /// </summary>
    protected override SignalDirection DoSignalInner(SignalDirection dir)
    {
      switch (Logic)
      {
        case Envelopes_Logics.PriceIsHigherThanUpperBand:
          return LineVsSeriesBands(0, ExtMapBufferUpper, ExtMapBufferLower);
        case Envelopes_Logics.PriceIsLowerThanLowerBand:
          return InvertedLineVsSeriesBands(0, ExtMapBufferLower, ExtMapBufferUpper);
        case Envelopes_Logics.PriceCrossesUpperBandUpward:
          // Crossing rules compare the close with the band, and the Inverted helpers handle the
          // downward crossings.
          return PriceVsSeriesBands(APPLY_PRICES.PRICE_CLOSE, ExtMapBufferUpper, ExtMapBufferLower);
        case Envelopes_Logics.PriceCrossesUpperBandDownward:
          return InvertedPriceVsSeriesBands(APPLY_PRICES.PRICE_CLOSE, ExtMapBufferUpper, ExtMapBufferLower);
        case Envelopes_Logics.PriceCrossesLowerBandUpward:
          return PriceVsSeriesBands(APPLY_PRICES.PRICE_CLOSE, ExtMapBufferLower, ExtMapBufferUpper);
        case Envelopes_Logics.PriceCrossesLowerBandDownward:
          return InvertedPriceVsSeriesBands(APPLY_PRICES.PRICE_CLOSE, ExtMapBufferLower, ExtMapBufferUpper);
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Mirrors DoSignalInner using executor values: the beyond-band rules read shift 0 of both
    /// bands, and the crossing rules also read shift 1 of each band to see the bar before.
    /// </summary>
    protected override SignalDirection DoSignalBridge(SignalDirection dir)
    {
      switch (Logic)
      {
        case Envelopes_Logics.PriceIsHigherThanUpperBand:
          return LineVsValueBands(GetExecutorValue(0, BufferMode.MODE_UPPER), GetExecutorValue(0, BufferMode.MODE_LOWER));
        case Envelopes_Logics.PriceIsLowerThanLowerBand:
          return InvertedLineVsValueBands(GetExecutorValue(0, BufferMode.MODE_LOWER), GetExecutorValue(0, BufferMode.MODE_UPPER));
        case Envelopes_Logics.PriceCrossesUpperBandUpward:
          return PriceVsValueBands(APPLY_PRICES.PRICE_CLOSE, GetExecutorValue(0, BufferMode.MODE_UPPER), GetExecutorValue(1, BufferMode.MODE_UPPER), GetExecutorValue(0, BufferMode.MODE_LOWER), GetExecutorValue(1, BufferMode.MODE_LOWER));
        case Envelopes_Logics.PriceCrossesUpperBandDownward:
          return InvertedPriceVsValueBands(APPLY_PRICES.PRICE_CLOSE, GetExecutorValue(0, BufferMode.MODE_UPPER), GetExecutorValue(1, BufferMode.MODE_UPPER), GetExecutorValue(0, BufferMode.MODE_LOWER), GetExecutorValue(1, BufferMode.MODE_LOWER));
        case Envelopes_Logics.PriceCrossesLowerBandUpward:
          return PriceVsValueBands(APPLY_PRICES.PRICE_CLOSE, GetExecutorValue(0, BufferMode.MODE_LOWER), GetExecutorValue(1, BufferMode.MODE_LOWER), GetExecutorValue(0, BufferMode.MODE_UPPER), GetExecutorValue(1, BufferMode.MODE_UPPER));
        case Envelopes_Logics.PriceCrossesLowerBandDownward:
          return InvertedPriceVsValueBands(APPLY_PRICES.PRICE_CLOSE, GetExecutorValue(0, BufferMode.MODE_LOWER), GetExecutorValue(1, BufferMode.MODE_LOWER), GetExecutorValue(0, BufferMode.MODE_UPPER), GetExecutorValue(1, BufferMode.MODE_UPPER));
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// mode picks the band, MODE_UPPER or MODE_LOWER; shift 0 is the current bar and shift 1 the
    /// bar before it.
    /// </summary>
    private double GetExecutorValue(int shift, BufferMode mode)
    {
      return mqlExecuter.iEnvelopes(null, TimeFrame, MA_Period, MA_Method, MA_Shift, Applied_Price, Deviation, mode, shift);
    }

    #endregion
  }
}
