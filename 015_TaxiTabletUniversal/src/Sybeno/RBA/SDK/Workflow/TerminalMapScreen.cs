/*
 * Shows a live moving map on the terminal. A map image of the current rectangle is rendered and
 * uploaded, then a form with the car marker placed at pixel coordinates is packaged and sent, and
 * the form is shown. Setting CarPosition moves the marker, and when the car leaves an inner window
 * at 80% size, the map is recentred on it and rendered again. Zoom levels index into _zoomMetres;
 * a _currentZoom of -1 means no rectangle exists yet, so the first Show calls Zoom(0). Rendering
 * finishes in a callback that calls UpdateCarPosition, which may call RedrawMap once more.
 */
using System;
using System.IO;
using MelbeMex.Taxi.TabletAPI;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;

namespace Sybeno.RBA.SDK.Workflow
{
	public class TerminalMapScreen : FormEntryScreen
	{
		private BaseTerminalMap _map;
		private SybenoFileManager _fileManager;
		private const double DegreesLongitudePerMetre = 8.98319245E-06;
		/// <summary>
		/// Map widths in degrees, using the per-metre factor: 8.98319245e-06*1000 is about
		/// 0.00898 degrees, so 1000 gives roughly one kilometre of longitude across the map.
		/// </summary>
		private double[] _zoomMetres = new double[] { 8.98319245e-06*1000,
                                                      8.98319245e-06*5000,
                                                      8.98319245e-06*20000 };
		/// <summary>
		/// Stays -1 until the first Zoom; UpdateCarPosition and Show use it to tell whether
		/// _mapRect has been computed.
		/// </summary>
		private int _currentZoom = -1;
		private latLongPos _mapCentre;
		/// <summary>
		/// _mapRect converts positions to pixels, while _mapRedrawRect has the same centre at 80%
		/// of the size and decides when to recentre.
		/// </summary>
		private latLongRect _mapRect;
		private latLongRect _mapRedrawRect;

        private latLongPos _carPosition;

		/// <summary>
		/// Form for an 800x480 screen with an 800x415 map image; UpdateCarPosition replaces the
		/// ${CAR}, ${ZOOMOUT} and ${ZOOMIN} placeholders.
		/// </summary>
		private string _map1k3z = @"<Form x='0' y='0' width='800' height='480' template='TEMPLLD.HTM' backgroundcolor='FFFFFF' timeout='0' enterenabled='true' entertone='0' clearenabled='true' cleartone='0' cancelenabled='true' canceltone='0' tonetype='0' windowtype='full' />
<Image image='MAP1.jpg' hostimage='.\MAP1.jpg' id='image4' x='0' y='0' width='800' height='415' />
<Panel id='panel2' x='0' y='415' width='800' height='65' bordercolor='000000' bordersize='0' backgroundcolor='003B77' background='true' />
<Image image='blue-active.png' hostimage='.\blue-active.png' id='image3' x='588' y='423' width='213' height='55' />
<Image image='blue-active.png' hostimage='.\blue-active.png' id='image2' x='365' y='423' width='213' height='55' />
<BmpButton id='H' key='CUSTOM' buttonid='&apos;H&apos;' upimage='home-btn.png' hostupimage='.\home-btn.png' downimage='home-active.png' hostdownimage='.\home-active.png' textsource='custom' textoffsetx='0' textoffsety='12' x='5' y='420' width='120' height='60' textcolor='000000' fontsize='17px' fontweight='normal' fontfamily='sans-serif' align='center' eventfireon='down' visibility='visible' tonetype='0' />
<Label id='lblTime' textsource='custom' text='&lt;?ivlblTime?&gt;' x='582' y='424' width='213' height='55' border='false' bordercolor='000000' textcolor='000000' fontsize='36px' fontweight='normal' fontfamily='userfont1' align='right' background='false' backgroundcolor='FFFFFF' />
<Image image='blue-active.png' hostimage='.\blue-active.png' id='image1' x='139' y='423' width='213' height='55' />
<Label id='lblTotal' textsource='custom' text='&lt;?ivlblTotal?&gt;' x='135' y='424' width='213' height='55' border='false' bordercolor='000000' textcolor='000000' fontsize='36px' fontweight='bold' fontfamily='userfont1' align='right' background='false' backgroundcolor='FFFFFF' />
<Label id='lblDist' textsource='custom' text='&lt;?ivlblDist?&gt;' x='357' y='424' width='213' height='55' border='false' bordercolor='000000' textcolor='000000' fontsize='36px' fontweight='normal' fontfamily='userfont1' align='right' background='false' backgroundcolor='FFFFFF' />
${CAR}
${ZOOMOUT}
${ZOOMIN}";

		private string _carFormImage = @"\n<Image image='CAR.PNG' hostimage='.\CAR.PNG' id='carimage' x='${X}' y='${Y}' width='32' height='32' />";
		private string _zoomOutK3Z = @"\n<BmpButton id='U' key='CUSTOM' buttonid='&apos;U&apos;' upimage='Up.png' hostupimage='.\Up.png' downimage='UpPress.png' hostdownimage='.\UpPress.png' textsource='custom' textoffsetx='0' textoffsety='12' x='730' y='10' width='60' height='60' textcolor='000000' fontsize='17px' fontweight='normal' fontfamily='sans-serif' align='center' eventfireon='down' visibility='visible' tonetype='0' />";
		private string _zoomInK3Z = @"\n<BmpButton id='D' key='CUSTOM' buttonid='&apos;D&apos;' upimage='Down.png' hostupimage='.\Down.png' downimage='DownPress.png' hostdownimage='.\DownPress.png' textsource='custom' textoffsetx='0' textoffsety='12' x='730' y='355' width='60' height='60' textcolor='000000' fontsize='17px' fontweight='normal' fontfamily='sans-serif' align='center' eventfireon='down' visibility='visible' tonetype='0' />";
		/// <summary>
		/// The marker is 32 pixels square, and half of that is subtracted so the centre of the
		/// image sits on the car.
		/// </summary>
		private int _carMarkerSize = 32;

		public TerminalMapScreen(Terminal terminal, StringResource strings, BaseTerminalMap map, latLongPos mapCentre) :
			base(terminal, strings, "MAP1.K3Z")
		{
			_map = map;
			_mapCentre = mapCentre;
			_fileManager = new SybenoFileManager(terminal, Sybeno.RBA.SDK.Message.x62_FileWrite.Request.EncodingFormatEnum.Encoding8Bit);
		}

		public latLongPos CarPosition
		{
			get
			{
				return _carPosition;
			}
			set
			{
				// Only a change in latitude or longitude leads to a rebuild and upload, so
				// repeated identical positions cost nothing.
				if (_carPosition.nLat!=value.nLat || _carPosition.nLong!= value.nLong)
				{
					_carPosition = value;
					UpdateCarPosition();
				}
			}
		}

		private async void UpdateCarPosition()
		{
			// Until the first zoom there is no map rectangle; Show renders the stored position later
			if (_currentZoom == -1)
			{
				return;
			}

			// Work out if the car is within the 'fuzzy' redraw window, if so, recenter onto the car
			// then recalculate, else fall back to the 'strict' map rectangle for screen coords
			bool redrawMap =
				_carPosition.nLat > _mapRedrawRect.oTopLeft.nLat || _carPosition.nLat < _mapRedrawRect.oBottomRight.nLat ||
				_carPosition.nLong < _mapRedrawRect.oTopLeft.nLong || _carPosition.nLong > _mapRedrawRect.oBottomRight.nLong;

			if (redrawMap)
			{
				_mapCentre = _carPosition;
				RecalcMap();
			}

			// Work out screen coords
			int x = (int)(0.0 + 800.0 * ((double)_carPosition.nLong - (double)_mapRect.oTopLeft.nLong) / ((double)_mapRect.oBottomRight.nLong - (double)_mapRect.oTopLeft.nLong)) - _carMarkerSize / 2;
			int y = (int)(0.0 + 415.0 * ((double)_mapRect.oTopLeft.nLat - (double)_carPosition.nLat) / ((double)_mapRect.oTopLeft.nLat - (double)_mapRect.oBottomRight.nLat)) - _carMarkerSize / 2;

			// Redraw form
			string formStr = _map1k3z.Replace("${CAR}", _carFormImage.Replace("${X}", x.ToString()).Replace("${Y}", y.ToString()))
									 .Replace("${ZOOMOUT}", (CanZoomOut() ? _zoomOutK3Z : ""))
									 .Replace("${ZOOMIN}", (CanZoomIn() ? _zoomInK3Z : ""));

			// Build zip
			MemoryStream ms = new MemoryStream();
			try
			{
				// The edited form is packaged as MAP1.K3Z inside CARUPDATE.TGZ, and Position is
				// reset to 0 so the upload reads the stream from its start.
				RBAOutputPackage package = new RBAOutputPackage(ms);
				package.Add("MAP1.K3Z", formStr);
				package.Close();

				ms.Position = 0;

				await _fileManager.SendHostFileAsync("CARUPDATE.TGZ", ms, true);

				// After a recentre the map image no longer matches, so it is rendered again. Its
				// callback calls this method once more; with the car now at the centre, that pass
				// ends in Show.
				if (redrawMap)
				{
					RedrawMap();
				}
				else
				{
					Show();
				}
			}
			finally
			{
				ms?.Dispose();
			}
		}


		private bool CanZoomOut()
		{
			// Higher indices give wider views, so zooming out moves toward the last entry.
			return (_currentZoom < _zoomMetres.Length - 1);
		}

		private bool CanZoomIn()
		{
			return _currentZoom > 0;
		}

		public override void Show()
		{
			// If the map zoom has not been set yet, Zoom to default level
			if (_currentZoom == -1)
			{
				Zoom(0);
			}
			else
			{
				base.Show();
			}
		}

		/// <summary>
		/// Clamps the level to 0..2. An unchanged level only shows the form again, so U at the
		/// widest level or D at the narrowest just calls Show.
		/// </summary>
		private void Zoom(int newLevel)
		{
			if (newLevel < 0)
			{
				newLevel = 0;
			}

			if (newLevel > _zoomMetres.Length - 1)
			{
				newLevel = _zoomMetres.Length - 1;
			}

			if (newLevel != _currentZoom)
			{
				_currentZoom = newLevel;

				RecalcMap();
				RedrawMap();
			}
			else
			{
				Show();
			}
		}

		private void RecalcMap()
		{
			// Zoom around the current map centre
			double latMult = 0.51875;  // map image aspect ratio
			double longMult = 1;

			latLongRect r = new latLongRect();
			// Example at level 0: _zoomMetres[0] is about 0.00898, so half is about 0.00449
			// degrees of longitude on each side, and 0.00449 * 0.51875, about 0.00233, of
			// latitude. This matches the 800x415 image, since 415/800 = 0.51875.
			double halfZoomMetres = _zoomMetres[_currentZoom] / 2.0;
			r.oTopLeft.nLat = _mapCentre.nLat + halfZoomMetres * latMult;
			r.oTopLeft.nLong = _mapCentre.nLong - halfZoomMetres * longMult;
			r.oBottomRight.nLat = _mapCentre.nLat - halfZoomMetres * latMult;
			r.oBottomRight.nLong = _mapCentre.nLong + halfZoomMetres * longMult;

			_mapRect = r;

			// Now calc a more 'fuzzy' map rect that we use to control if the map is redrawn & recentered onto the car
			halfZoomMetres *= 0.8;
			r.oTopLeft.nLat = _mapCentre.nLat + halfZoomMetres * latMult;
			r.oTopLeft.nLong = _mapCentre.nLong - halfZoomMetres * longMult;
			r.oBottomRight.nLat = _mapCentre.nLat - halfZoomMetres * latMult;
			r.oBottomRight.nLong = _mapCentre.nLong + halfZoomMetres * longMult;

			_mapRedrawRect = r;
		}

		private void RedrawMap()
		{
			// redraw map, upload, mapupdate, and finally show this screen
			if (_map != null)
			{
				BaseTerminalMap.MapRequest mapRequest = new BaseTerminalMap.MapRequest();
				mapRequest.Rect = _mapRect;
				// Render writes \MAP1.JPG. The car form is rebuilt only after a successful
				// MAPUPDATE upload, and the _map check stops that work once Dispose has cleared
				// _map.
				_map.Render(mapRequest, @"\MAP1.JPG", (m) =>
				{
					// On success, update car
					if (_map != null && _fileManager.UploadMedia("MAPUPDATE", @"\MAP1.JPG"))
					{
						UpdateCarPosition();
						return;
					}
				});
			}
		}

		/// <summary>
		/// U widens the view (index up), D narrows it (index down) and H ends the screen; other
		/// keys are ignored.
		/// </summary>
		protected override void CustomResponse(Response response)
		{
			if (response.KeyId == "U")
			{
				Zoom(_currentZoom + 1);
			}
			else if (response.KeyId == "D")
			{
				Zoom(_currentZoom - 1);
			}
			else if (response.KeyId == "H")
			{
				RaiseComplete();
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			// Clearing _map makes a pending render callback skip its upload.
			_map = null;
		}
	}
}
