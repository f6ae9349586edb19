// Stand-in for the I-8024W card's driver library (pac8024WNet.pac8024W). It is not the real
// library: a card is a controller slot whose module ID in slots.ini (PlatForm.Platform stand-in)
// contains "8024W"; each card has 4 output channels, and its gain/offset tables (voltage and
// current) and the last output of each channel are kept in memory.
using System.Collections.Generic;
using PlatForm;

namespace pac8024WNet
{
    public static class pac8024W
    {
        const short NoError = 0;
        const short NoCard = -1;
        const short BadArgument = -2;
        const short OutOfRange = -3;
        const int Channels = 4;

        /// <summary>
        /// One card: gain/offset per table (0 voltage, 1 current) and channel, and the last
        /// output per channel.
        /// </summary>
        class Card
        {
            public float[,] Gain = new float[2, Channels];
            public float[,] Offset = new float[2, Channels];
            public float[] Output = new float[Channels];
            public bool[] IsCurrent = new bool[Channels];
        }

        static readonly Dictionary<short, Card> cards = new Dictionary<short, Card>();

        /// <summary>
        /// Opens the card in the slot (0 = OK); its calibration is made on the first open.
        /// </summary>
        public static int Init(short slot)
        {
            if (!Platform.SlotModule(slot).Contains("8024W")) return NoCard;
            if (!cards.ContainsKey(slot))
            {
                Card card = new Card();
                for (int ch = 0; ch < Channels; ch++)
                {
                    card.Gain[0, ch] = 1.0f + 0.001f * (slot * Channels + ch + 1);
                    card.Offset[0, ch] = -(ch + 1);
                    card.Gain[1, ch] = 1.0f - 0.001f * (slot * Channels + ch + 1);
                    card.Offset[1, ch] = ch + 2;
                }
                cards[slot] = card;
            }
            return NoError;
        }

        public static short LibVersion()
        {
            return 0x0105;
        }

        /// <summary>
        /// The firmware of an opened card, or 0.
        /// </summary>
        public static short FirmwareVersion(short slot)
        {
            return (short)(cards.ContainsKey(slot) ? 0x0102 : 0);
        }

        /// <summary>
        /// The gain and offset of a channel from the voltage (type 0) or current (type 1) table;
        /// gain and offset are left as they are on an error.
        /// </summary>
        public static short GainOffset_Info(short slot, short channel, short type, ref float gain, ref float offset)
        {
            Card card;
            if (!cards.TryGetValue(slot, out card)) return NoCard;
            if (channel < 0 || channel >= Channels || type < 0 || type > 1) return BadArgument;
            gain = card.Gain[type, channel];
            offset = card.Offset[type, channel];
            return NoError;
        }

        /// <summary>
        /// Outputs -10..+10 V on the channel.
        /// </summary>
        public static short VoltageOut(short slot, short channel, float value)
        {
            return Output(slot, channel, value, false, -10.0f, 10.0f);
        }

        /// <summary>
        /// Outputs 0..20 mA on the channel.
        /// </summary>
        public static short CurrentOut(short slot, short channel, float value)
        {
            return Output(slot, channel, value, true, 0.0f, 20.0f);
        }

        /// <summary>
        /// Read-back for the tests (the driver has none): the channel's last output, and whether
        /// it was a current.
        /// </summary>
        public static float LastOutput(short slot, short channel, ref bool current)
        {
            Card card = cards[slot];
            current = card.IsCurrent[channel];
            return card.Output[channel];
        }

        static short Output(short slot, short channel, float value, bool current, float min, float max)
        {
            Card card;
            if (!cards.TryGetValue(slot, out card)) return NoCard;
            if (channel < 0 || channel >= Channels) return BadArgument;
            if (value < min || value > max) return OutOfRange;
            card.Output[channel] = value;
            card.IsCurrent[channel] = current;
            return NoError;
        }
    }
}
