/*
 * Names four past-year offsets whose values run from -1 to -4.
 */
using System;

namespace Fenmelor.Services.Environment
{
    public enum HistoryEpoch :int {YearMinusOne = -1, YearMinusTwo=-2, YearMinusThree = -3, YearMinusFour = -4}
}
