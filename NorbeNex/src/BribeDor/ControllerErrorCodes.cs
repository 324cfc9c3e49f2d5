/*
 * Gives integer values to controller status codes, in three bands set by sign and size. Zero is
 * success. Negative values from -1 to -118 are motion errors. Positive values have a top
 * hexadecimal digit that picks the controller, probe head controller or rotary table group, and
 * only controller-group codes are listed besides the three group masks.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid gives the enum a fixed COM identity, and the TypeIdentifier shares its scope GUID
    /// with the other types here. Changing a member's number changes which name a received value
    /// maps to.
    /// </summary>
    [Guid("0D85CF3D-AADA-11D6-AD9D-000102B71593"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ControllerErrorCodes")]
    public enum ControllerErrorCodes
    {
        /// <summary>
        /// Zero is the only non-error value in the enum.
        /// </summary>
        motionOk = 0,
        /// <summary>
        /// cmmSuccess is an alias with the same value 0, so Enum.ToString and other name lookups on
        /// 0 may return either name; compare by value, not by string.
        /// </summary>
        cmmSuccess = motionOk,
        /// <summary>
        /// Motion errors count down by one from -1 to -118 with no gaps, so any result below zero
        /// falls in this band.
        /// </summary>
        motionErrorOpeningDeviceDriver = -1,
        motionErrorDeviceDriverAccess = -2,
        motionErrorDeviceDriverCommandPtr = -3,
        motionTooManyConfiguredAxes = -4,
        motionServoTSRInstalled = -5,
        motionUpdateRateOutOfRange = -6,
        motionInterruptsNotDetected = -7,
        motionConfigFileNotOpened = -8,
        motionIllegalPitchConfig = -9,
        motionIllegalCountConfig = -10,
        motionIllegalMaxVoltConfig = -11,
        motionIllegalMaxVelyConfig = -12,
        motionIllegalConfigParameter = -13,
        motionAxisChannelNotConfigured = -14,
        motionNonExistantAxisId = -15,
        motionAxisControlPtrRequired = -16,
        motionAxisStatusPtrRequired = -17,
        motionNoFreeModels = -18,
        motionCircleWithoutCosAxis = -19,
        motionCircleWithoutSinAxis = -20,
        motionNonExistantMoveId = -21,
        motionNullDataPtr = -22,
        motionNotAbleToAllocDosMemory = -23,
        motionCosAxisAlreadyDefined = -24,
        motionSinAxisAlreadyDefined = -25,
        motionServoErrorStall = -26,
        motionServoErrorRunaway = -27,
        motionServoErrorStandstill = -28,
        motionServoErrorPositionTol = -29,
        motionSoftwareOvertravelPosLimit = -30,
        motionSoftwareOvertravelNegLimit = -31,
        motionInhibitMotionPos = -32,
        motionInhibitMotionNeg = -33,
        motionIllegalVFF = -34,
        motionIllegalErrNum = -35,
        motionNoDatumCycle = -36,
        motionAxisNotAtTarget = -37,
        motionQueueBlocked = -38,
        motionQueueFull = -39,
        motionQueueEmpty = -40,
        /// <summary>
        /// motionSpare3 (-41) and motionSpare4 (-50) keep their slots, so the codes on either side
        /// stay consecutive.
        /// </summary>
        motionSpare3 = -41,
        motionQueueFlushedAndNotComplete = -42,
        motionCircleGeometryError = -43,
        motionAxisInErrorCondition = -44,
        motionInvalidMode = -45,
        motionInvalidType = -46,
        motionAxisNotAtStartPosition = -47,
        motionAxisStartAndTargetMismatch = -48,
        motionInvalid180Arc = -49,
        motionSpare4 = -50,
        motionProbeNotReset = -51,
        motionProbeProtection = -52,
        motionIllegalProbeMode = -53,
        motionInvalidActionId = -54,
        motionIllegalMotionId = -55,
        motionNoFreeMotions = -56,
        motionNotEnoughFreeQueueItems = -57,
        motionProbeNotTriggered = -58,
        motionReportAxisFailure = -59,
        motionNoJoystickDriverDetected = -60,
        motionNoJoystickDeviceDetected = -61,
        motionNoMultimediaTimerAvailable = -62,
        motionInvalidIoSystem = -63,
        motionNoInputsAvailable = -64,
        motionNoOutputsAvailable = -65,
        motionProbeBackoffProtection = -66,
        motionEmergencyStopInput = -67,
        motionMeasurementAxis = -68,
        motionWatchdogOccurred = -69,
        motionMotionAbortAction = -70,
        motionEmergencyStopAction = -71,
        motionAxisSkewError = -72,
        motionFeedbackDisconnect = -73,
        motionFeedbackQuadratureError = -74,
        motionFeedbackParityError = -75,
        /// <summary>
        /// Action ids 1 to 10 map to -76 through -85, so the value is -75 minus the id; for example
        /// Id3 is -75 - 3 = -78.
        /// </summary>
        motionEmergencyStopActionId1 = -76,
        motionEmergencyStopActionId2 = -77,
        motionEmergencyStopActionId3 = -78,
        motionEmergencyStopActionId4 = -79,
        motionEmergencyStopActionId5 = -80,
        motionEmergencyStopActionId6 = -81,
        motionEmergencyStopActionId7 = -82,
        motionEmergencyStopActionId8 = -83,
        motionEmergencyStopActionId9 = -84,
        motionEmergencyStopActionId10 = -85,
        motionApplicationWatchdogTripped = -86,
        motionMismatchedDrivers = -87,
        motionNoFreeAxes = -88,
        motionConnectedAxisError = -89,
        motionCamMotionError = -90,
        motionSupplyOff = -91,
        motionEmergencyStop = -92,
        motionMachineFault = -93,
        motionMachineOff = -94,
        motionApplicationAlreadyRunning = -95,
        /// <summary>
        /// Message ids 101 to 110 map to -96 through -105, so the value is 5 minus the id; for
        /// example Id101 gives 5 - 101 = -96.
        /// </summary>
        motionMessageOEMId101 = -96,
        motionMessageOEMId102 = -97,
        motionMessageOEMId103 = -98,
        motionMessageOEMId104 = -99,
        motionMessageOEMId105 = -100,
        motionMessageOEMId106 = -101,
        motionMessageOEMId107 = -102,
        motionMessageOEMId108 = -103,
        motionMessageOEMId109 = -104,
        motionMessageOEMId110 = -105,
        motionInvalidAxisId = -106,
        motionProbeNotCalibrated = -107,
        motionProbeNotInstalled = -108,
        motionMaxSurfaceDeviationExceeded = -109,
        motionFeedbackDataLoss = -110,
        motionFeedbackDeviceNotPresent = -111,
        motionFeedbackInputError = -112,
        /// <summary>
        /// These repeat stall, runaway and standstill (-26 to -28) in the same order, each 87
        /// lower: -26 - 87 = -113.
        /// </summary>
        motionServoErrorStallImmediate = -113,
        motionServoErrorRunawayImmediate = -114,
        motionServoErrorStandstillImmediate = -115,
        motionScanningCalibrationInsufficientDataPoints = -116,
        motionScanningCalibrationRmsError = -117,
        motionNoConfigurationLoadedError = -118,
        /// <summary>
        /// Group codes are a mask plus a small index, so subtracting the mask gives back the index.
        /// </summary>
        devacmmControllerErrorMask = 0x10000000,
        devacmmProbeHeadControllerErrorMask = 0x20000000,
        /// <summary>
        /// 0x30000000 equals 0x10000000 | 0x20000000, so a test of the 0x10000000 bit alone also
        /// matches rotary-table codes. The top hexadecimal digit (code &amp; 0xF0000000) tells the
        /// three groups apart.
        /// </summary>
        devacmmRotaryTableErrorMask = 0x30000000,
        /// <summary>
        /// Controller-group indexes run from 1 to 0x21 (33); for example 0x1000000a is index 10.
        /// </summary>
        ControllerInvalidProbeHeadAngle = 0x10000001,
        ControllerAxisNotEnabled = 0x10000002,
        ControllerInvalidVectorLength = 0x10000003,
        ControllerInsufficientPointsMeasured = 0x10000004,
        ControllerPointsDoNotDefineSphere = 0x10000005,
        ControllerMeasuredSphereOutOfRange = 0x10000006,
        ControllerScanCalibrationFailed = 0x10000007,
        ControllerScanNotCalibrated = 0x10000008,
        ControllerScanNotInContact = 0x10000009,
        ControllerPointToPlaneDistanceExceedsLimit = 0x1000000a,
        ControllerInvalidScanProbeType = 0x1000000b,
        ControllerInvalidScanningProbeStylusType = 0x1000000c,
        ControllerScanCalibrationFailedFifoFull = 0x1000000d,
        ControllerScanCalibrationTemporaryFileIoFailed = 0x1000000e,
        ControllerScanCalibrationFileIoFailed = 0x1000000f,
        ControllerScanCalibrationInsufficientData = 0x10000010,
        ControllerTemperatureMeasurementDeviceRemoved = 0x10000011,
        ControllerErrorOpeningTemperatureInterface = 0x10000012,
        /// <summary>
        /// Rack-and-tool codes take indexes 0x13 to 0x21, that is 19 to 33.
        /// </summary>
        ControllerRackandToolFail = 0x10000013,
        ControllerRackandToolNoTool = 0x10000014,
        ControllerRackandToolWrongTool = 0x10000015,
        ControllerRackandToolWrongPortType = 0x10000016,
        ControllerRackandToolEmpty = 0x10000017,
        ControllerRackandToolNotEmpty = 0x10000018,
        ControllerRackandToolInvalidPort = 0x10000019,
        ControllerRackandToolInvalidRack = 0x1000001a,
        ControllerRackandToolAlreadyAttached = 0x1000001b,
        ControllerRackandToolMachineNotDatumed = 0x1000001c,
        ControllerRackandToolRacksNotInstalled = 0x1000001d,
        ControllerRackandToolToolsNotInstalled = 0x1000001e,
        ControllerRackandToolRacksNotInUse = 0x1000001f,
        ControllerRackandToolToolsNotInUse = 0x10000020,
        ControllerRackAndToolProbeHeadControllerError = 0x10000021
    }
}
