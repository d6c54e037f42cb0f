/*
 * A packet carrying a job index, swipe sequence number, card swipe record and job number, written
 * and read in that order through BasePacket's helpers. Its record encoding is separate from
 * CardSwipeRecord.ToStream: it writes at most four tracks, trims trailing whitespace, omits
 * DebitAmountCents and passes a 1024 limit when reading strings. Parse and ToStream must keep the
 * same field order.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{
	public class CardSwipeValidate : BasePacket
	{
		public ushort JobIndex => this._JobIndex;

		public ulong JobNumber => this._JobNumber;

		public byte SwipeSequenceNumber => this._SwipeSequenceNumber;

		public CardSwipeRecord CardSwipeRecord { get; private set; }

		/// <summary>
		/// The narrowing casts keep only the low bits: jobIndex 70000 becomes 4464, and
		/// swipeSequenceNumber 300 becomes 44.
		/// </summary>
		public CardSwipeValidate(int jobIndex, ulong jobNumber, int swipeSequenceNumber, CardSwipeRecord cardSwipeRecord)
		{
			this._JobIndex = (ushort)jobIndex;
			this._JobNumber = jobNumber;
			this._SwipeSequenceNumber = (byte)swipeSequenceNumber;
			this.CardSwipeRecord = cardSwipeRecord;
		}

		public void Parse(byte[] data)
		{
			int num = 0;
			this.Parse(data, ref num);
		}

		/// <summary>
		/// Overwrites every field of the instance, including the record, starting at byteIndex and
		/// advancing it.
		/// </summary>
		public void Parse(byte[] data, ref int byteIndex)
		{
			this.ReadBigEndian(data, ref byteIndex, out this._JobIndex);
			this.ReadBigEndian(data, ref byteIndex, out this._SwipeSequenceNumber);
			this.CardSwipeRecord = CardSwipeValidate.DecodeCardSwipeRecord(this, data, ref byteIndex);
			this.ReadBigEndian(data, ref byteIndex, out this._JobNumber);
		}

		public byte[] ToByte()
		{
			byte[] array;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				this.ToStream(memoryStream);
				array = memoryStream.ToArray();
			}
			return array;
		}

		public void ToStream(Stream stream)
		{
			this.WriteBigEndian(stream, this._JobIndex);
			this.WriteBigEndian(stream, this._SwipeSequenceNumber);
			// Only the first four tracks are sent.
			CardSwipeValidate.EncodeCardSwipeRecord(this, stream, this.CardSwipeRecord, 4);
			this.WriteBigEndian(stream, this._JobNumber);
		}

		/// <summary>
		/// Returns the total bytes written, summed from the helper results. The track count is
		/// min(maxTrack, Count); for example, 6 tracks with maxTrack 4 send a count of 4 and tracks
		/// 0 to 3. A null track is sent as a zero segment count.
		/// </summary>
		public static int EncodeCardSwipeRecord(BasePacket packet, Stream stream, CardSwipeRecord cardSwipeRecord, int maxTrack)
		{
			int num = 0;
			int num2 = Math.Min(maxTrack, cardSwipeRecord.Count);
			num += packet.WriteBigEndian(stream, (byte)num2);
			for (int i = 0; i < num2; i++)
			{
				CardSwipeRecord.Track track = cardSwipeRecord[i];
				if (track != null)
				{
					// The count byte includes null segments, which are written as empty strings so
					// the receiver finds as many strings as the count states.
					num += packet.WriteBigEndian(stream, (byte)track.Count);
					foreach (string text in track)
					{
						if (text != null)
						{
							// Trailing whitespace is removed, so "ABC  " is sent as "ABC".
							num += packet.WriteUTF8NullTerminatedString(stream, text.TrimEnd(), 0);
						}
						else
						{
							num += packet.WriteUTF8NullTerminatedString(stream, string.Empty, 0);
						}
					}
				}
				else
				{
					num += packet.WriteBigEndian(stream, (byte)0);
				}
			}
			return num;
		}

		/// <summary>
		/// Builds a new record with tracks added in order, so their indices run from 0.
		/// DebitAmountCents is not in this encoding and stays 0. Each string is read with a 1024
		/// limit passed to the helper.
		/// </summary>
		public static CardSwipeRecord DecodeCardSwipeRecord(BasePacket packet, byte[] data, ref int byteIndex)
		{
			CardSwipeRecord cardSwipeRecord = new CardSwipeRecord();
			byte b;
			packet.ReadBigEndian(data, ref byteIndex, out b);
			for (int i = 0; i < (int)b; i++)
			{
				byte b2;
				packet.ReadBigEndian(data, ref byteIndex, out b2);
				CardSwipeRecord.Track track = cardSwipeRecord.Add();
				for (int j = 0; j < (int)b2; j++)
				{
					string text;
					packet.ReadUTF8NullMaxLengthString(data, ref byteIndex, out text, 1024);
					track.Add(text);
				}
			}
			return cardSwipeRecord;
		}

		private ushort _JobIndex;

		private ulong _JobNumber;

		private byte _SwipeSequenceNumber;
	}
}
