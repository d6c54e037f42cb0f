namespace TaxiTabletUniversal.Core.ClientProtocol
{

/// <summary>
/// Each value is the wire code for a message type, so a value must never be renumbered or reused
/// for a different meaning.
/// </summary>
// The wire codes of STOLEN_REPORT, STUCK_IN_PLOT_REPORT and DEVICE_ERROR_REPORT are unknown: they
// take free one-byte codes beside CRASH_DUMP, as the type goes out as one byte.
public enum MessageType : int
{
    /// <summary>
    /// Zero is kept as the invalid or unknown code, so a message that was never given a type reads
    /// as NA.
    /// </summary>
    NA							= 0x0000,				// invalid or unknown message

    // 0x0001 - 0x00FF Reserved class for ack and base layer types
    ACK 						= 0x0005,				// OBSOLETE

    // configurator message types
    CONFIG_CONFIRM				= 0x00e0,				// OBSOLETE, v2.5 no longer used
    LOAD_BALANCING				= 0x00e4,				// unused
    SCHEDULE_INFO				= 0x00e6,				// OBSOLETE, v2.5 no longer used
    CONDITION_SETUPS			= 0x00e7,				// unused, obsolete
    LOCATION_EVENT				= 0x00e9,				// unused, obsolete
    SYSTEM_EVENT				= 0x00ed,				// unused, obsolete

    // host (simulated host) message types
    LOGON						= 0x00d0,
    LOGON_CONFIRM				= 0x00d1,
    LOGOFF						= 0x00d2,
    PLOT_RANK_AREA_DISTRICT		= 0x00d3,				// Indirect Plot (V2.1) incorporating combined DPI and BSN plotting.
    PLOT_RESPONSE				= 0x00d4,
    RESET_VACANT				= 0x00d5,
    LOGOFF_CONFIRM				= 0x00d7,
    ROSTER						= 0x00d8,
    CONFIG_REQUEST				= 0x00d9,
    CONFIG_SET					= 0x00da,
    DEPLOT						= 0x00db,				// V2.5 added DEPLOT code but not refered to official protocol documents!
    ON_CHANNEL					= 0x00dc,
    INHIBIT						= 0x00dd,
    VEHICLE_INITIATED_MESSAGE   = 0x00de,
    SET_DRIVER_POINTS			= 0x00df,				// user enters x points

    /// <summary>
    /// The 0xc0 block holds vehicle-originated status and GPS events.
    /// </summary>
    STATUS_REPORT				= 0x00c0,		// (0 to BL) periodic message (includes GPS coordinates)
    IGNITION_ON_EVENT			= 0x00c1,		// (0 to BL) ignition status change (including GPS coords)
    IGNITION_OFF_EVENT			= 0x00c2,		// (0 to BL) ignition status change (including GPS coords)
    EXCESSIVE_IDLE_BEGIN_EVENT	= 0x00c3,		// (0 to BL) ignition has been off for more than threshold time
    STATUS_GPS_ALARM			= 0x00c4,		// (0 to BL) panic button alarm transmission (including GPS coordinates)
    GPS_ALARM_CONFIRM			= 0x00c5,		// (0 to BL) confirms 0xC7 git by main program(not inhibit)
    GPS_ALARM_CANCEL			= 0x00c6,		// (0 to BL) confirms 0xC5 git by BL
    GPS_LOCATE					= 0x00c7,		// (0 to 0) request location (like GPS_AUTOCOVER_REQUST, ). Moved to		service from orbcomms. Therefore Moved above HOST_TO_GPS_RANGE
    EXCESSIVE_IDLE_END_EVENT	= 0x00c8,		// (0 to BL) ignition has been on again after an excessive_idle_begin event
    HARD_ACCELERATION_EVENT		= 0x00c9,		// same as for status report plus speed in speed field
    HARD_BRAKING_EVENT			= 0x00ca,		// same as for status report plus speed in speed field
    GPS_ANTENNA_STATE			= 0x00cb,		// (0 to BL) GPS Anenna state info
    OFF_CHANNEL					= 0x00cc,
    RUNTIME_STATS				= 0x00cd,
    TOLL_EVENT					= 0x00ce,
    MSG_ACK						= 0x00cf,		// (o to BL) Vehicle terminal confirms receipt of a message (outgoing message packet).

    /// <summary>
    /// The 0xb0 block holds location polling, cover and advance booking messages.
    /// </summary>
    GPS_RING					= 0x00b0,		// (0 TO 0) normaly service to service but may also be driver to service
    GPS_RING_RESPONSE			= 0x00b1,		// (SERVICE TO 0)

    GPS_COV_RING				= 0x00b2,		// (SERVICE TO 0) This message may optionally provide time between polls

    GPS_DISPATCH_RING			= 0x00be,		// (0 to 0) Location polling request sent service to service. V2.3 Added
    GPS_DISPATCH_RING_REQUEST	= 0x00bf,		// (0 to 0) Driver Requested polling request sent service to service. V2.3 Added
    GPS_AUTOCOVER_RESPONSE		= 0x00b3,		// Successfully cover response

    GPS_MANCOVER_RESPONSE		= 0x00b4,		// Manually sent (Dispatch Assisted notification, v2.1) successfully cover response

    ADVANCE_BOOKING_REQUEST		= 0x00b5,	// V2.3 request next job						
    ADVANCE_BOOKING				= 0x00b6,		// allows service to send an advance booking to a driver				
    GPS_COVER_NOTAV				= 0x00b7,		// send auto not available
    GPS_STATISTICS_MESSAGE		= 0x00b8,		// periodic or at plotting

    GPS_MULTI_STATISTICS		= 0x00b9,
    GPS_RING_RESPONSES			= 0x00ba,		// V2.3 added Response to a multiple location poll message
    GPS_MULTI_STATISTICS_EX		= 0x00bb,		// V2.3 Added multi statistics with area list support
    ADVANCE_BOOKING_NOTAV		= 0x00bc,	// V2.3 No advance booking available								
    JOB_CONTROL					= 0x00bd,		// V2.5
    /// <summary>
    /// The 0xa0 block holds job lifecycle messages, from offer and accept through to meter off.
    /// </summary>
    JOB_PACKET					= 0x00a0,		// V2.3 added
    OUTGOING_MSG_ACK			= 0x00a1,		// V2.3 added
    JOB_PACKET_MODIFY			= 0x00a2,		// V2.3 added
    JOB_DEALLOCATE				= 0x00a3,		// V2.3 added
    MESSAGE_PACKET				= 0x00a4,		// v2.3 added, allows users to send messages to dispatch
    INTERACTIVE_MSG_RESPONSE	= 0x00a5,		// invoke dialogue / reply
    JOB_MSG_ACKNOWLEDGE			= 0x00a6,		// V2.4 renamed MSG_ACKNOWLEDGE to JOB_MSG_ACKNOWLEDGE
    JOB_ACCEPT					= 0x00a7,		// sent by mobile to acknowlege job and setup meter
    JOB_REJECT					= 0x00a8,		// sent by mobile to say will not accept a job			
    JOB_METER_ON				= 0x00a9,		// allows user to send intermittent updates to service.
    JOB_METER_OFF				= 0x00aa,		// allows user to send intermittent updates to service.
    STREET_HAIL_ACK				= 0x00ab,		// allows driver to acknowledge
    NOT_SUITABLE				= 0x00ac,		// allows driver to say that dispatched job does not suit,
    PRICE_ON_COMPLETION			= 0x00ad,		// V2.3 added allows driver to input the price on the back end	
    HOLD_REQUEST				= 0x00ae,		// backend requests driver to hold for agent
    HOLD_RESPONSE				= 0x00af,		// driver response allow the driver to reject request

    // V2.3 Messages
    REQUEST_VOICE				= 0x0090,
    GOTO_VOICE					= 0x0091,
    CARD_SWIPE_VALIDATE			= 0x0095,		// Card Swipe Validate
    CARD_SWIPE_RESPONSE			= 0x0096,		// Card Swipe Response
    ALTER_BOOKING				= 0x0097,		// Driver - Backend initiated alteration of a booking, (regular or advance)
    JOB_UPDATE					= 0x0098,		// Backend - Driver initiated alteration of a booking, (regular or advance)
    ON_APPROACH					= 0x0099,		// Automatic / Driver indicated notification of sill distance from customer.
    GOTO_DATA					= 0x009a,		// Goto Data Transaction (DATA Only)
    MOBILE_SUPERVISOR_REQUEST	= 0x009b,		// Mobile Supervisor Mode Requests
    STATISTICS_REQUEST			= 0x009c,		// Driver Initiated Stats Request (V2.4)
    TRIP_ALERT					= 0x009d,
    EVENT_NOTIFICATION			= 0x009e,
    JOB_INFO_UPDATE				= 0x009f,

    DRIVER_PREFERENCES				= 0x00f0,		// V2.5 Added driver prefrences
    CRASH_DUMP						= 0x00f4,
    SET_DRIVER_DESTINATION_REQUEST	= 0x00f6,		// Set Driver Destination (V2.5 removed DISP_SET_DRIVER_DESTINATION)
    DRIVER_DESTINATION_RESPONSE		= 0x00f7,		// Response (V2.5 removed DISP_SET_DRIVER_DESTINATION)
    CLEAR_DRIVER_DESTINATION_REQUEST= 0x00f8,	
    LOAD_DRIVER_DESTINATION_REQUEST	= 0x00fa,		// driver destination V2.5 added 11/11/2006
    LOAD_DRIVER_DESTINATION_RESPONSE= 0x00fb,		// driver destination V2.5 added 11/11/2006
    GPRS_DEBUG_SHOW_CACHED_VEHICLES	= 0x00ff,		// OBSOLETE, gprs debug 

    VERSION_INFO			= 0x0083,
    /// <summary>
    /// PING_REQUEST shares no code with the other entries, but PING_RESPONSE below has the same
    /// value as SCHEDULE_INFO.
    /// </summary>
    PING_REQUEST			= 0x00e5,
    /// <summary>
    /// Same numeric value as SCHEDULE_INFO, so a switch over MessageType cannot hold case labels
    /// for both, and ToString returns only one of the two names.
    /// </summary>
    PING_RESPONSE			= 0x00e6,
    DEVICE_INFO_REQUEST		= 0x00ea,				// v2.5 new
    DEVICE_INFO_REPORT		= 0x00eb,				// V2.5 new
    VALIDATE_VEHICLE		= 0x0080,				// OBSOLETE, validate.txt (DATA link only)
    VALIDATE_VEHICLE_RESPONSE = 0x0081,				// OBSOLETE, validate.txt (DATA link only)
    IgnitionOn = IGNITION_ON_EVENT,				// name the ignition status report uses
    IgnitionOff = IGNITION_OFF_EVENT,
    STOLEN_REPORT			= 0x00f1,				// auxiliary status reports (wire codes unknown)
    STUCK_IN_PLOT_REPORT	= 0x00f2,
    DEVICE_ERROR_REPORT		= 0x00f3,

}
}
