/*
 * Shows fixed map snapshots centred on the car, the pickup point or the destination, or covering
 * all three. Each view is a MapFocus node that names its own image and form (NAME.JPG, NAME.K3Z).
 * Nodes are linked for zooming in and out and are looked up in _mapCaches by a short alias or by
 * their name. Show renders and uploads a focus's image the first time it is used and reuses it
 * afterwards. Key presses from the form change _focus and call Show again.
 */
using System;
using System.Collections.Generic;
using MelbeMex.Taxi.TabletAPI;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;

namespace Sybeno.RBA.SDK.Workflow
{
	public class TerminalSnapShotMapScreen : FormEntryScreen
	{
		private BaseTerminalMap _map;
		private SybenoFileManager _fileManager;
		private string _languageCode;

		private double[] _zoomMetres = new double[] { 8.98319245e-06*1000,
                                                      8.98319245e-06*5000,
                                                      8.98319245e-06*20000 };
		private const double DegreesLongitudePerMetre = 8.98319245E-06;

		/// <summary>
		/// Set to MAPCAR0 at the end of the constructor.
		/// </summary>
		private MapFocus _focus = null;
		public latLongPos CarPt;
		public latLongPos PickUpPt;
		public latLongPos DestPt;

		enum MapFocusEnum
		{
			Car,
			Dest,
			Pickup,
			All
		}

		abstract class MapFocus
		{
			public string Name = null;
			public string MapJpeg = null;
			/// <summary>
			/// The neighbouring zoom level, or null where there is none; CustomResponse then keeps
			/// the current focus.
			/// </summary>
			public MapFocus ZoomIn = null;
			public MapFocus ZoomOut = null;
			public abstract latLongRect GetMapRect();
			public MapFocus(string name) { this.Name = name; }

			public override int GetHashCode() {
				return Name.GetHashCode();
			}

			/// <summary>
			/// Equality and hashing depend on Name only.
			/// </summary>
			public override bool Equals(object obj)
			{
				MapFocus f = obj as MapFocus;
				return f == null ? false : Name == f.Name;
			}

			public override string ToString() {
				return Name;
			}
		}

		class ZoomMapFocus : MapFocus 
		{
			public Func<double> FnZoomDegrees;
			public Func<latLongPos> FnMapCenter;
			/// <summary>
			/// The rectangle extends zoomDegrees on each side of the centre, so it is twice
			/// zoomDegrees wide. For MAPCAR0 that is about 2 * 0.00898 = 0.018 degrees of
			/// longitude, with latitude scaled by 0.51875.
			/// </summary>
			public override latLongRect GetMapRect()
			{
				double aspectRatio = 0.51875;
				double lengthRatio = 1;

				double zoomDegrees = FnZoomDegrees();
				var mapCenter = FnMapCenter();

				latLongRect r = new latLongRect();
				r.oTopLeft.nLat = mapCenter.nLat + zoomDegrees * aspectRatio;
				r.oTopLeft.nLong = mapCenter.nLong - zoomDegrees * lengthRatio;
				r.oBottomRight.nLat = mapCenter.nLat - zoomDegrees * aspectRatio;
				r.oBottomRight.nLong = mapCenter.nLong + zoomDegrees * lengthRatio;
				return r;
			}
			/// <summary>
			/// A fixed zoom is wrapped in a lambda so that both constructors store the delegate
			/// form.
			/// </summary>
			public ZoomMapFocus(string name, double zoomDegrees, Func<latLongPos> fnMapCenter):this(name, ()=>zoomDegrees, fnMapCenter) { }
			public ZoomMapFocus(string name, Func<double> fnZoomDegrees, Func<latLongPos> fnMapCenter):base(name) {
				this.FnZoomDegrees = fnZoomDegrees;
				this.FnMapCenter = fnMapCenter;
			}
		}

		/// <summary>
		/// Maps the aliases MAPCAR, MAPDEST, MAPPICKUP and MAPALL, and each node's name, to the
		/// same node objects, so a cached image is shared whichever key reached it.
		/// </summary>
		private Dictionary<string, MapFocus> _mapCaches=new Dictionary<string,MapFocus>();
		public TerminalSnapShotMapScreen(Terminal terminal, BaseTerminalMap map, string languageCode, latLongPos carPt, latLongPos pickupPt, latLongPos destPt)
			:
			base(terminal, null)
		{
			_map = map;
			_languageCode = languageCode;
			CarPt = carPt;
			PickUpPt = pickupPt;
			DestPt = destPt;
			_fileManager = new SybenoFileManager(terminal, Sybeno.RBA.SDK.Message.x62_FileWrite.Request.EncodingFormatEnum.Encoding8Bit);

			// These read the fields when called, so later changes to CarPt, PickUpPt or DestPt
			// affect any rectangle computed afterwards.
			latLongPos fnCarCenter() { return CarPt; }
			latLongPos fnPickupCenter() { return PickUpPt; }
			latLongPos fnDestCenter() { return DestPt; }

			ZoomMapFocus mCar0 = new ZoomMapFocus("MAPCAR0", _zoomMetres[0], fnCarCenter);
			ZoomMapFocus mCar1 = new ZoomMapFocus("MAPCAR1", _zoomMetres[1], fnCarCenter);

			ZoomMapFocus mDest0 = new ZoomMapFocus("MAPDEST0", _zoomMetres[0], fnDestCenter);
			ZoomMapFocus mDest1 = new ZoomMapFocus("MAPDEST1", _zoomMetres[1], fnDestCenter);

			ZoomMapFocus mPick0 = new ZoomMapFocus("MAPPUP0", _zoomMetres[0], fnPickupCenter);
			ZoomMapFocus mPick1 = new ZoomMapFocus("MAPPUP1", _zoomMetres[1], fnPickupCenter);

			ZoomMapFocus mAll = new ZoomMapFocus("MAPALL",
					()=>{

							// The zoom is twice the largest DegreesTo value from the averaged
							// centre among the valid points. GetMapRect applies it on each side,
							// so the longitude span is four times that distance.
							latLongPos center=latLongPos.Average(CarPt, PickUpPt, DestPt);

							 double maxDegree = 0;
							 if (CarPt.IsValid())
							 {
								 maxDegree = Math.Max(maxDegree, CarPt.DegreesTo(center));
							 }

							 if (PickUpPt.IsValid())
							 {
								 maxDegree = Math.Max(maxDegree, PickUpPt.DegreesTo(center));
							 }

							 if (DestPt.IsValid())
							 {
								 maxDegree = Math.Max(maxDegree, DestPt.DegreesTo(center));
							 }

							 return maxDegree*2.0;
					},
					()=>latLongPos.Average(CarPt, PickUpPt, DestPt));

			// Link the zoom levels of the car, dest & pickup maps
			mCar0.ZoomOut = mCar1;
			mCar1.ZoomIn = mCar0;

			mDest0.ZoomOut = mDest1;
			mDest1.ZoomIn = mDest0;

			mPick0.ZoomOut = mPick1;
			mPick1.ZoomIn = mPick0;

			_mapCaches["MAPCAR"] = mCar0;
			_mapCaches["MAPDEST"] = mDest0;
			_mapCaches["MAPPICKUP"] = mPick0;
			_mapCaches["MAPALL"] = mAll;
			

			//For quick search the map
			_mapCaches[mCar0.Name] = mCar0;
			_mapCaches[mCar1.Name] = mCar1;

			_mapCaches[mDest0.Name] = mDest0;
			_mapCaches[mDest1.Name] = mDest1;

			_mapCaches[mPick0.Name] = mPick0;
			_mapCaches[mPick1.Name] = mPick1;

			//Default showing map
			_focus = mCar0;
		}

		private bool CanZoomOut()
		{
			return _focus.ZoomOut != null;
		}

		private bool CanZoomIn()
		{
			return _focus.ZoomIn != null;
		}

		public override void Show()
		{
			// Once MapJpeg is set, the image is reused without rendering again, even if the points
			// have moved since.
			if (_focus.MapJpeg == null)
			{
				string mapJpg = $"\\{_focus.Name}.JPG";


				//Begin Render Map Jpeg
				BaseTerminalMap.MapRequest mapRequest = new BaseTerminalMap.MapRequest();
                mapRequest.Rect = _focus.GetMapRect();
				mapRequest.CarPt = CarPt;
				mapRequest.PickupPt = PickUpPt;
				mapRequest.DestPt = DestPt;


                // If the upload fails, MapJpeg stays null and nothing is shown, so the next Show
                // renders again.
                _map.Render(mapRequest, mapJpg, (m) =>
				{
					//show this screen
					if (_fileManager.UploadMedia("MAPUPDATE", mapJpg))
					{
						_focus.MapJpeg = mapJpg;
						this._formName = $"{_focus.Name}.K3Z";
						base.Show();
					}
				});
			}
			else
			{
				this._formName = $"{_focus.Name}.K3Z";
				base.Show();
			}
		}

		private void Zoom(MapFocus focus)
		{
			this._focus = focus;
			Show();
		}

		protected override void CustomResponse(Response response)
		{
			// U and D step along the zoom links and stay on the current focus where there is no
			// link, so MAPALL never changes. The second chain jumps to a view by alias or ends the
			// screen on H.
			if (response.KeyId == "U")
			{
				Zoom(_focus.ZoomOut != null ? _focus.ZoomOut : _focus);
			}
			else if (response.KeyId == "D")
			{
				Zoom(_focus.ZoomIn != null ? _focus.ZoomIn : _focus);
			}

			if (response.KeyId == "c")
			{
				Zoom(_mapCaches["MAPCAR"]);
			}
			else if (response.KeyId == "p")
			{
				Zoom(_mapCaches["MAPPICKUP"]);
			}
			else if (response.KeyId == "d")
			{
				Zoom(_mapCaches["MAPDEST"]);
			}
			else if (response.KeyId == "a")
			{
				Zoom(_mapCaches["MAPALL"]);
			}
			else if (response.KeyId == "H")
			{
				RaiseComplete();
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			_map.Dispose();
		}
	}
}
