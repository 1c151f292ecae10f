namespace DravaVo
{
    /// <summary>
    /// Misfire policies of SimpleTrigger, with the values of MisfireInstructionType.
    /// </summary>
    public enum Misfireinstruction
    {
        IGNORE_MISFIRE_POLICY = MisfireInstructionType.IGNORE,
        SMART_POLICY = MisfireInstructionType.FIRE_ALL
    }
}
