/*
 * Holds a card swipe as an ordered list of tracks, each an ordered list of string segments, in a
 * binary form and an XML form. The binary form is a track-count byte, then for each track a
 * segment-count byte and each segment as NullTerminatedText, then DebitAmountCents as MoreFlags16.
 * DataContract serialisation goes through the private Bytes property, so it uses that binary form.
 * Records compare by track count and then track by track, and tracks compare by segment count and
 * then segment by segment. A lock guards changes to the track list, although Count and enumeration
 * read it without the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Logging;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{
	[DataContract]
	public class CardSwipeRecord : IComparable
	{
		/// <summary>
		/// The serializer does not run field initialisers, so the lock and track list would be null
		/// when the Bytes setter runs; they are recreated here first.
		/// </summary>
		[OnDeserializing]
		public void OnDeserializing(StreamingContext context)
		{
			this._Lock = new object();
			this._Tracks = new List<CardSwipeRecord.Track>();
		}

		const string XmlCardSwipeRecordElement = "CardSwipeRecord";
		const string XmlTrackElement = "Track";
		const string XmlSegmentElement = "Segment";

		/// <summary>
		/// Reading serialises through ToBytes; setting parses, appending to the tracks already
		/// present.
		/// </summary>
		[DataMember]
		private byte[] Bytes
		{
			get => ToBytes();
			set => Parse(value);
		}

		[IgnoreDataMember]
		public int DebitAmountCents { set; get; }

		public int Count => this._Tracks.Count;

		/// <summary>
		/// Returns null for an index at or past Count, instead of throwing.
		/// </summary>
		public CardSwipeRecord.Track this[int trackIndex]
		{
			get
			{
				CardSwipeRecord.Track result;
				lock (this._Lock)
				{
					bool flag2 = trackIndex >= this._Tracks.Count;
					if (flag2)
					{
						result = null;
					}
					else
					{
						result = this._Tracks[trackIndex];
					}
				}
				return result;
			}
		}

		/// <summary>
		/// A null record sorts after a non-null one. Otherwise the track-count difference decides,
		/// so a record with 2 tracks compared with one of 3 gives -1. When counts are equal, the
		/// first unequal track pair decides.
		/// </summary>
		public static int Compare(CardSwipeRecord A, CardSwipeRecord B)
		{
			bool flag = A == null && B == null;
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				bool flag2 = A == null;
				if (flag2)
				{
					result = 1;
				}
				else
				{
					bool flag3 = B == null;
					if (flag3)
					{
						result = -1;
					}
					else
					{
						int i = A.Count - B.Count;
						if (i != 0) result = i;
						else
						{
							for (i = 0; i < A.Count; i++)
							{
								int num = CardSwipeRecord.Track.Compare(A[i], B[i]);
								bool flag4 = num != 0;
								if (flag4)
								{
									result = num;
									return result;
								}
							}
							result = 0;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The new track's Index is the count before adding, so indices stay 0..Count-1.
		/// </summary>
		public CardSwipeRecord.Track Add()
		{
			CardSwipeRecord.Track result;
			lock (this._Lock)
			{
				CardSwipeRecord.Track track = new CardSwipeRecord.Track(this._Tracks.Count);
				this._Tracks.Add(track);
				result = track;
			}
			return result;
		}

		/// <summary>
		/// Pads with empty tracks up to the index and returns the existing or new track. For
		/// example, with Count 1, Add(3) creates tracks 1, 2 and 3 and returns track 3.
		/// </summary>
		public CardSwipeRecord.Track Add(int trackIndex)
		{
			CardSwipeRecord.Track result;
			lock (this._Lock)
			{
				while (trackIndex >= this._Tracks.Count)
				{
					this._Tracks.Add(new CardSwipeRecord.Track(this._Tracks.Count));
				}
				result = this._Tracks[trackIndex];
			}
			return result;
		}

		/// <summary>
		/// Removes tracks from the end until at most fromTrack remain; 0 empties the record.
		/// </summary>
		public void TrimTracks(int fromTrack)
		{
			lock (this._Lock)
			{
				while (this._Tracks.Count > fromTrack)
				{
					this._Tracks.RemoveAt(this._Tracks.Count - 1);
				}
			}
		}

		/// <summary>
		/// Appends a CardSwipeRecord child under the given element. Only tracks and segments are
		/// written; DebitAmountCents is not part of the XML form.
		/// </summary>
		public void SaveTo(XElement element)
		{
			XElement xelement = new XElement(CardSwipeRecord.XmlCardSwipeRecordElement);
			element.Add(xelement);
			for (int i = 0; i < Count; i++)
			{
				XElement xelement2 = new XElement(CardSwipeRecord.XmlTrackElement);
				xelement.Add(xelement2);
				CardSwipeRecord.Track track = this[i];
				if (track != null)
				{
					foreach (string text in track)
					{
						XElement xelement3 = new XElement(CardSwipeRecord.XmlSegmentElement);
						xelement2.Add(xelement3);
						xelement3.Value = text;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing unless the element passed in is itself named CardSwipeRecord, so it pairs
		/// with the child that SaveTo creates, not with SaveTo's argument. Add(num++) reuses tracks
		/// that already exist, so loading into a non-empty record appends segments to them.
		/// </summary>
		public void LoadFrom(XElement element)
		{
			if (element.Name.LocalName == CardSwipeRecord.XmlCardSwipeRecordElement)
			{
				int num = 0;
				foreach (XElement xelement in element.Elements())
				{
					if (xelement.Name.LocalName == CardSwipeRecord.XmlTrackElement)
					{
						CardSwipeRecord.Track track = this.Add(num++);
						foreach (XElement xelement2 in xelement.Elements())
						{
							if (xelement2.Name.LocalName == CardSwipeRecord.XmlSegmentElement)
							{
								track.Add(xelement2.Value);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts are written as one byte, so a count above 255 keeps only its low byte.
		/// </summary>
		public void ToStream(Stream stream)
		{
			lock (this._Lock)
			{
				stream.WriteByte((byte)this._Tracks.Count);
				foreach (CardSwipeRecord.Track track in this._Tracks)
				{
					track.ToStream(stream);
				}
			}
			MoreFlags16 moreFlags = new MoreFlags16((uint)this.DebitAmountCents);
			moreFlags.ToStream(stream);
		}

		public byte[] ToBytes()
		{
			byte[] array;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				this.ToStream(memoryStream);
				array = memoryStream.ToArray();
			}
			return array;
		}

		/// <summary>
		/// A null array is ignored; otherwise parsing starts at offset 0.
		/// </summary>
		public void Parse(byte[] sourceBytes)
		{
			if (sourceBytes != null)
			{
				int num = 0;
				this.Parse(sourceBytes, ref num);
			}
		}

		/// <summary>
		/// Appends parsed tracks to any already present. An exception, such as reading past the
		/// array end, is logged and swallowed. Tracks finished before the failure stay, the track
		/// being read is dropped, and DebitAmountCents keeps its old value if the failure came
		/// before it.
		/// </summary>
		public void Parse(byte[] sourceBytes, ref int byteIndex)
		{
			try
			{
				int num = (int)sourceBytes[byteIndex++];

				lock (_Lock)
				{
					for (int i = 0; i < num; i++)
					{
						CardSwipeRecord.Track track = new CardSwipeRecord.Track(i);
						track.Parse(sourceBytes, ref byteIndex);
						this._Tracks.Add(track);
					}

				}
				MoreFlags16 moreFlags = new MoreFlags16();
				moreFlags.Parse(sourceBytes, ref byteIndex);
				this.DebitAmountCents = (int)moreFlags.ToUInt32();
			}
			catch (Exception ex)
			{
				Logger.LogException(CardSwipeRecord.XmlCardSwipeRecordElement, "Parse", ex, null, "D:\\a\\1\\s\\TaxiTabletUniversal.Core\\ClientProtocolUDP\\CardSwipe\\CardSwipeRecord.cs", "Parse", 375);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this._Tracks.GetEnumerator();
		}

		private object _Lock = new object();

		private List<CardSwipeRecord.Track> _Tracks = new List<CardSwipeRecord.Track>();

		public int CompareTo(object obj)
		{
			return CardSwipeRecord.Compare(this, obj as CardSwipeRecord);
		}

		public override bool Equals(object obj)
		{
			return CardSwipeRecord.Compare(this, obj as CardSwipeRecord) == 0;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// One track of a swipe: an ordered list of string segments with its position in the
		/// record.
		/// </summary>
		public class Track : IEnumerable, IComparable
		{
			public int Index { get; }

			public int Count => this._Segments.Count;

			public void Clear()
			{
				this._Segments.Clear();
			}

			/// <summary>
			/// Reading an index that is out of range, or a null segment, gives "". Setting past the
			/// end pads with empty strings, and null is stored as "". For example, with ["a"],
			/// setting index 3 to "x" gives ["a","","","x"].
			/// </summary>
			public string this[int segmentIndex]
			{
				get
				{
					return this._Segments.ElementAtOrDefault(segmentIndex) ?? "";
				}
				set
				{
					lock (this._Lock)
					{
						while (segmentIndex >= this._Segments.Count)
						{
							this._Segments.Add(string.Empty);
						}
						this._Segments[segmentIndex] = value ?? "";
					}
				}
			}

			/// <summary>
			/// Unlike the indexer setter, this stores the value as given, including null.
			/// </summary>
			public void Add(string segment)
			{
				lock (this._Lock)
				{
					this._Segments.Add(segment);
				}
			}

			/// <summary>
			/// Writes a segment-count byte, keeping only its low byte above 255, and then each
			/// segment as NullTerminatedText.
			/// </summary>
			public void ToStream(Stream stream)
			{
				stream.WriteByte((byte)this._Segments.Count);
				foreach (string text in this._Segments)
				{
					NullTerminatedText nullTerminatedText = new NullTerminatedText(text);
					nullTerminatedText.ToStream(stream);
				}
			}

			/// <summary>
			/// Appends to the existing segments rather than replacing them.
			/// </summary>
			public void Parse(byte[] sourceBytes, ref int byteIndex)
			{
				int num = (int)sourceBytes[byteIndex++];
				for (int i = 0; i < num; i++)
				{
					NullTerminatedText nullTerminatedText = new NullTerminatedText();
					nullTerminatedText.Parse(sourceBytes, ref byteIndex);
					this._Segments.Add(nullTerminatedText.Text);
				}
			}

			public IEnumerator GetEnumerator()
			{
				return this._Segments.GetEnumerator();
			}

			public const string AccountPrefix = "ACNT";

			private readonly List<string> _Segments = new List<string>();

			private readonly object _Lock = new object();

			public Track(int index)
			{
				this.Index = index;
			}

			public override bool Equals(object obj)
			{
				return CardSwipeRecord.Track.Compare(this, obj as CardSwipeRecord.Track) == 0;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			public int CompareTo(object obj)
			{
				return CardSwipeRecord.Track.Compare(this, obj as CardSwipeRecord.Track);
			}

			/// <summary>
			/// Null ordering and the count-first rule are the same as for records. Segments are
			/// read through the indexer, so a null segment compares as "", and string.Compare
			/// orders the first unequal pair.
			/// </summary>
			public static int Compare(CardSwipeRecord.Track A, CardSwipeRecord.Track B)
			{
				bool flag = A == null && B == null;
				int result;
				if (flag)
				{
					result = 0;
				}
				else
				{
					bool flag2 = A == null;
					if (flag2)
					{
						result = 1;
					}
					else
					{
						bool flag3 = B == null;
						if (flag3)
						{
							result = -1;
						}
						else
						{
							int i = A.Count - B.Count;
							bool flag4 = i != 0;
							if (flag4)
							{
								result = i;
							}
							else
							{
								for (int j = 0; j < A.Count; j++)
								{
									i = string.Compare(A[j], B[j]);
									bool flag5 = i != 0;
									if (flag5)
									{
										result = i;
										return result;
									}
								}
								result = 0;
							}
						}
					}
				}
				return result;
			}
		}
	}
}
