namespace LANNOTRA
{
    /// <summary>
    /// The alarm and DO state that frmStrain_Gauge keeps for its module: the DO bits, the alarm
    /// mode (0 disabled, 1 momentary, 2 latch) and limits, whether the alarm drives the DO, and
    /// the DI bits. A struct, so the form's field needs no new.
    /// </summary>
    public struct DO_AlarmMap
    {
        public byte[] doBit;
        public short alarmMode;
        public short aiTypeCode;
        public float hiAlarmLimit;
        public float loAlarmLimit;
        public bool isAlarmDO;
        public short diStatus;
    }
}
