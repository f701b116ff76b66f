/*
 * Keeps an indicator's output series and per-series drawing settings in parallel lists indexed by
 * buffer number. Indicators call the setters during init, and each setter pads its own list up to
 * the given index with a default before storing, so the lists can have different lengths. Getters
 * return a fixed default for any index past the end. After values are computed,
 * EnsureBuffersFilled or FillBuffersTo pads every series to a requested length with its empty
 * value and records the last index of series 0 before padding.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using DrasaVo.Core.MQ4;
using App.Security;
using AccountServices;

namespace DrasaVo.Support
{
    /// <summary>
    /// Debuggers step over this class's members instead of into them.
    /// </summary>
    [DebuggerStepThrough]
    public sealed class IndicatorBuffers : IndicatorHost
    {
        /// <summary>
        /// Slots may hold null after ReserveBuffers until SetBuffer fills them.
        /// </summary>
        private List<Series<double>> buffers;
        /// <summary>
        /// These lists are indexed by buffer number but grow independently, each only when its own
        /// setter is called.
        /// </summary>
        private List<int> firstBars;
        private List<int> shiftBars;
        private List<int> drawDigits;
        private List<double> emptyValues;
        private List<string> labels;
        private List<DrawType> drawTypes; // styles
        private List<BufferStyle> lineStyles;
        private List<int> lineWidths;
        private List<LineSettings> plotColors;
        private int startIndex;
        /// <summary>
        /// Last position of series 0 before padding, set by the two fill methods and by
        /// SetCurrentIndex.
        /// </summary>
        private int currentIndex;
        private int barsCountBackOffset;

        #region Constructor
        public IndicatorBuffers()
        {
            this.buffers = new List<Series<double>>();
            this.firstBars = new List<int>();
            this.shiftBars = new List<int>();
            this.drawDigits = new List<int>();
            this.emptyValues = new List<double>();
            this.labels = new List<string>();
            this.drawTypes = new List<DrawType>();
            this.lineStyles = new List<BufferStyle>();
            this.lineWidths = new List<int>();
            this.plotColors = new List<LineSettings>();
        }
        #endregion Constructor

        #region Output
        #region EnsureBuffersFilled
        /// <summary>
        /// Needs at least one series, and every slot must hold a series, because a null left by
        /// ReserveBuffers is dereferenced. For example, series 0 with 5 values and count 8 sets
        /// currentIndex to 4 and appends three empty values to each series; an empty series 0 gives
        /// 0. A count at or below a series' length adds nothing and never truncates.
        /// </summary>
        public bool EnsureBuffersFilled(int count)
        {
            if (this.buffers.Count > 0)
            {
                this.currentIndex = Math.Max(0, this.buffers[0].Count - 1);
                for (int index = 0; index < this.buffers.Count; index++)
                {
                    Series<double> buffer = this.buffers[index];
                    double emptyValue = this.GetEmptyValue(index);
                    for (int position = buffer.Count; position < count; position++)
                        buffer.Add(emptyValue);
                }

                return true;
            }

            return false;
        }
        #endregion EnsureBuffersFilled
        #region FillBuffersTo
        /// <summary>
        /// Gives the same result as EnsureBuffersFilled, reached through the public accessors; it
        /// returns false and changes nothing when no series is registered.
        /// </summary>
        public bool FillBuffersTo(int count)
        {
            if (this.GetBufferCount() > 0)
            {
                this.SetCurrentIndex(this.GetBuffer(0).Count - 1);
                // An empty series 0 gives Count - 1 = -1, which is clamped to 0.
                if (this.GetCurrentIndex() < 0)
                    this.SetCurrentIndex(0);

                for (int index = 0; index < this.GetBufferCount(); index++)
                {
                    Series<double> buffer = this.GetBuffer(index);
                    double emptyValue = this.GetEmptyValue(index);
                    for (int position = buffer.Count; position < count; position++)
                        buffer.Add(emptyValue);
                }

                return true;
            }

            return false;
        }
        #endregion FillBuffersTo
        #region Data Collection Methods

        #region IndicatorBuffer
        /// <summary>
        /// No default here: an index or position outside the lists throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double GetValue(int index, int position)
        {
            return this.buffers[index][position];
        }
        #endregion IndicatorBuffer
        #region CurrentIndex
        public void SetCurrentIndex(int index)
        {
            this.currentIndex = index;
        }
        #endregion CurrentIndex
        #region IndicatorBuffers
        public int GetBufferCount()
        {
            return this.buffers.Count;
        }
        public Series<double> GetBuffer(int index)
        {
            return this.buffers[index];
        }
        #endregion IndicatorBuffers
        #region FirstBar
        /// <summary>
        /// An index past the end gives 0; a negative index passes the check and throws from the
        /// list indexer.
        /// </summary>
        public int GetFirstBar(int index)
        {
            if (index >= this.firstBars.Count)
                return 0;
            return this.firstBars[index];
        }
        #endregion FirstBar
        #region ShiftBar
        public int GetShiftBar(int index)
        {
            if (index >= this.shiftBars.Count)
                return 0;
            return this.shiftBars[index];
        }
        #endregion ShiftBar
        #region DrawDigits
        public int GetDrawDigits(int index)
        {
            if (index >= this.drawDigits.Count)
                return 0;
            return this.drawDigits[index];
        }
        #endregion DrawDigits
        #region IndicatorStyle
        public DrawType GetDrawType(int index)
        {
            if (index >= this.drawTypes.Count)
                return DrawType.DRAW_NONE;
            return this.drawTypes[index];
        }
        public BufferStyle GetLineStyle(int index)
        {
            if (index >= this.lineStyles.Count)
                return BufferStyle.STYLE_SOLID;
            return this.lineStyles[index];
        }
        /// <summary>
        /// Unset indexes read as width 1, but slots padded by SetDrawStyle hold -1, as does the
        /// default lineWidth argument.
        /// </summary>
        public int GetLineWidth(int index)
        {
            if (index >= this.lineWidths.Count)
                return 1;
            return this.lineWidths[index];
        }

        public LineSettings GetPlotColor(int index)
        {
            if (index >= this.plotColors.Count)
                return LineSettings.CLR_NONE;
            return this.plotColors[index];
        }
        #endregion IndicatorStyle
        #region EmptyValue
        /// <summary>
        /// Unset indexes and padded slots both read as NaN, so series are padded with NaN unless
        /// SetEmptyValue stored another value.
        /// </summary>
        public double GetEmptyValue(int index)
        {
            if (index >= this.emptyValues.Count)
                return double.NaN;
            return this.emptyValues[index];
        }
        #endregion EmptyValue
        #region Label
        /// <summary>
        /// Returns null for an unlabelled index.
        /// </summary>
        public string GetLabel(int index)
        {
            if (index >= this.labels.Count)
                return null;
            return this.labels[index];
        }
        #endregion Label
        #region AllocIndicatorBuffers
        /// <summary>
        /// Adds null slots up to count and never removes any; ReserveBuffers(3) on two series adds
        /// one null.
        /// </summary>
        public void ReserveBuffers(int count)
        {
            while (this.buffers.Count < count)
            {
                this.buffers.Add(null);
            }
        }
        public int GetCurrentIndex()
        {
            return currentIndex;
        }
        #endregion AllocIndicatorBuffers
        #region StartIndex
        public void SetStartIndex(int index)
        {
            this.startIndex = index;
        }
        #endregion StartIndex
        #region SetIndicatorShortName
        /// <summary>
        /// The name is discarded; only SetLabel stores text that can be read back.
        /// </summary>
        public void SetIndicatorName(string name)
        {
        }
        #endregion SetIndicatorShortName
        #region DrawDigits
        /// <summary>
        /// Pads with 0 up to index: SetDrawDigits(3, 5) on an empty list stores [0, 0, 0, 5].
        /// </summary>
        public void SetDrawDigits(int index, int digits)
        {
            while ((this.drawDigits.Count - 1) < index)
            {
                this.drawDigits.Add(0);
            }
            this.drawDigits[index] = digits;
        }
        #endregion DrawDigits
        #region MapIndicatorBuffer
        /// <summary>
        /// Always makes a new series, stores it in the slot and writes it back to the caller's
        /// field, so both refer to one object. Calling it again for the same index drops the old
        /// series and its values.
        /// </summary>
        public bool SetBuffer(int index, ref Series<double> buffer)
        {
            buffer = new Series<double>();
            while ((this.buffers.Count - 1) < index)
            {
                this.buffers.Add(null);
            }
            this.buffers[index] = buffer;
            return true;
        }
        #endregion MapIndicatorBuffer
        #region FirstBar
        /// <summary>
        /// Pads with 0, which the getter also returns for unset indexes.
        /// </summary>
        public void SetFirstBar(int index, int bar)
        {
            while ((this.firstBars.Count - 1) < index)
            {
                this.firstBars.Add(0);
            }
            this.firstBars[index] = bar;
        }
        #endregion FirstBar
        #region EmptyValue
        /// <summary>
        /// Padded slots get NaN, matching GetEmptyValue's default.
        /// </summary>
        public void SetEmptyValue(int index, double value)
        {
            while ((this.emptyValues.Count - 1) < index)
            {
                this.emptyValues.Add(double.NaN);
            }
            this.emptyValues[index] = value;
        }
        #endregion EmptyValue
        #region Label
        /// <summary>
        /// Padded slots get null, as GetLabel returns for unset indexes.
        /// </summary>
        public void SetLabel(int index, string label)
        {
            while ((this.labels.Count - 1) < index)
            {
                this.labels.Add(null);
            }
            this.labels[index] = label;
        }
        #endregion Label
        #region ShiftBar
        /// <summary>
        /// Padded slots get 0.
        /// </summary>
        public void SetShiftBar(int index, int shift)
        {
            while ((this.shiftBars.Count - 1) < index)
            {
                this.shiftBars.Add(0);
            }
            this.shiftBars[index] = shift;
        }
        #endregion ShiftBar
        #region SetIndexStyle
        /// <summary>
        /// Stores all four settings at index and pads each list on its own. Calls that omit
        /// arguments store STYLE_EMPTY, width -1 and CLR_NONE, unlike the getters' defaults of
        /// STYLE_SOLID and width 1; ValueConverters.ToDashStyle throws for STYLE_EMPTY.
        /// </summary>
        public void SetDrawStyle(int index, DrawType drawType, BufferStyle lineStyle = BufferStyle.STYLE_EMPTY, int lineWidth = -1, LineSettings color = LineSettings.CLR_NONE)
        {
            while ((this.drawTypes.Count - 1) < index)
            {
                // Padded entries here take DrawType.DRAW_LINE and BufferStyle.STYLE_SOLID, while the getters return
                // DrawType.DRAW_NONE and BufferStyle.STYLE_SOLID for indexes past the end.
                this.drawTypes.Add(DrawType.DRAW_LINE);
            }
            this.drawTypes[index] = drawType;
            while ((this.lineStyles.Count - 1) < index)
            {
                this.lineStyles.Add(BufferStyle.STYLE_SOLID);
            }
            this.lineStyles[index] = lineStyle;
            while ((this.lineWidths.Count - 1) < index)
            {
                this.lineWidths.Add(-1);
            }
            this.lineWidths[index] = lineWidth;
            while ((this.plotColors.Count - 1) < index)
            {
                this.plotColors.Add(LineSettings.CLR_NONE);
            }
            this.plotColors[index] = color;
        }
        #endregion SetIndexStyle
        #endregion Data Collection Methods
        #endregion Output

        #region BarsCountBackOffset
        /// <summary>
        /// Extra bars kept behind the oldest drawn one; stored only, nothing reads it yet.
        /// </summary>
        public void SetBarsCountBackOffset(int count)
        {
            this.barsCountBackOffset = count;
        }
        #endregion BarsCountBackOffset

        #region IndicatorHost
        // The host interface names the same MQL4 functions in the same order.
        void IndicatorHost.ReserveBuffers(int count) { this.ReserveBuffers(count); }
        int IndicatorHost.GetCurrentIndex() { return this.GetCurrentIndex(); }
        void IndicatorHost.SetStartIndex(int index) { this.SetStartIndex(index); }
        void IndicatorHost.SetIndicatorName(string name) { this.SetIndicatorName(name); }
        void IndicatorHost.SetDrawDigits(int index, int digits) { this.SetDrawDigits(index, digits); }
        bool IndicatorHost.SetBuffer(int index, ref Series<double> buffer) { return this.SetBuffer(index, ref buffer); }
        void IndicatorHost.SetFirstBar(int index, int bar) { this.SetFirstBar(index, bar); }
        void IndicatorHost.SetEmptyValue(int index, double value) { this.SetEmptyValue(index, value); }
        void IndicatorHost.SetLabel(int index, string label) { this.SetLabel(index, label); }
        void IndicatorHost.SetShiftBar(int index, int shift) { this.SetShiftBar(index, shift); }
        void IndicatorHost.SetDrawStyle(int index, DrawType drawType, BufferStyle lineStyle, int lineWidth, LineSettings color) { this.SetDrawStyle(index, drawType, lineStyle, lineWidth, color); }
        /// <summary>
        /// These two forward to methods that always throw NotSupportedException.
        /// </summary>
        void IndicatorHost.SetStyleLevel(BufferStyle lineStyle, int lineWidth, LineSettings color) { this.SetStyleLevel(lineStyle, lineWidth, color); }
        void IndicatorHost.SetLevelValue(int index, double value) { this.SetLevelValue(index, value); }
        #endregion IndicatorHost

        #region IV
        /// <summary>
        /// Throws for every call, direct or through IndicatorHost, so indicators on this host
        /// cannot set level lines.
        /// </summary>
        public void SetStyleLevel(BufferStyle lineStyle, int lineWidth, LineSettings color = LineSettings.CLR_NONE)
        {
            throw new NotSupportedException();
        }

        public void SetLevelValue(int index, double value)
        {
            throw new NotSupportedException();
        }
        #endregion IV
    }
}
