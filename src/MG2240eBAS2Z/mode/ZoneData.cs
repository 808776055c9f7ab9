namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// One zone's levels; in each byte bit 7 is the mute and bits 0-6 the level.
    /// </summary>
    public class ZoneData
    {
        public byte mic_volume;
        public byte aux_volume;
        public byte masking_value;
        public byte master_volume;
        public byte masking_privacy;
    }
}
