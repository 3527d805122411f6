/*
 * Names two processor targets, X64 as 0 and X86 as 1.
 */
using System;

namespace Fenmelor.Services.Environment
{
    public enum CpuArchitecture : int {X64, X86}
}
