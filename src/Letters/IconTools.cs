/*
 * Declares three delegate types and an enum pairing upper- and lowercase letters A through M.
 */
using System.Windows.Forms;

namespace Letters
{
    public delegate void Notification();
    public delegate string TextConverter(string s);
    public delegate void Callback();
    
    /// <summary>
    /// Cases alternate from 0, so uppercase codes are even: UpperB is 2 and LowerB is 3.
    /// </summary>
    public enum LetterCode { UpperA, LowerA, UpperB, LowerB, UpperC, LowerC, UpperD, LowerD, UpperE, LowerE, UpperF, LowerF, UpperG, LowerG, UpperH, LowerH, UpperI, LowerI, UpperJ, LowerJ, UpperK, LowerK, UpperL, LowerL, UpperM, LowerM }
}
