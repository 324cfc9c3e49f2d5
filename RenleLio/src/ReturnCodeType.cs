/*
 * Result codes numbered 0 to 8 with success at 0, plus an internal three-value command mode.
 */
using DorlaTix;

namespace RenleLio
{
    public enum ReturnCodeType
    {
        rtSUCCESS = 0,
        rtFAIL = 1,
        rtNO_TOOL = 2,
        rtWRONG_TOOL = 3,
        rtWRONG_PORT_TYPE = 4,
        rtEMPTY = 5,
        rtNOT_EMPTY = 6,
        rtINVALID_PORT = 7,
        rtINVALID_RACK = 8
    };

    internal enum nCmd
    {
        Status = 0,
        New = 1,
        Edit = 2
    };
}
