/*
 * Holds one schedule entry: an hour and minute plus a db byte.
 */
namespace MG2240eBAS1Z.mode
{
    public class SchedulerData
    {
        public byte hour;
        public byte min;
        public byte db;
    }
}
