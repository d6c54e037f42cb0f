/*
 * Supplies the US-English text of a taxi driver tablet app through the ILanguage contract. Callers
 * hold an ILanguage and read its properties to get labels, prompts, status names, log prefixes and
 * composite format strings. Most members are read-only getters that return a string literal. A few
 * build their text from another member (Finalize, Payments, None). Several pick long or short
 * wording by reading GlobalState.IsPhone, and sometimes AppState.SoftMeter.IsVisible, on every
 * access, so their result can change while the app runs. The only stored value is an en-US
 * CultureInfo created with each instance; virtual members are the points where a derived language
 * class can change wording.
 */
using System.Globalization;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Regionalization
{
    /// <summary>
    /// Implements ILanguage for en-US and is not sealed, so a derived class can override the
    /// virtual members and inherit everything else. Non-virtual members cannot be overridden, and
    /// the explicit interface members near the end are not reachable through a LanguageUS-typed
    /// variable at all. Constant getters return C# string literals, which are interned, so repeated
    /// reads of the same member return the same string instance. Getters that concatenate or switch
    /// on runtime flags evaluate again on every read.
    /// </summary>
    public class LanguageUS : ILanguage
    {
        /// <summary>
        /// Returned as the unsigned constant 10, so a length check built on it accepts 10
        /// characters and rejects 9. The property is not virtual, so a derived language class
        /// cannot change this minimum through override. Because it is a uint, comparing it with a
        /// signed int length promotes both operands to long, and a negative int still compares as
        /// smaller.
        /// </summary>
        public uint PhoneNumberMinimumLength {  get { return 10; } }
        #region Strings_Available_in_both_en_US_and_it_IT
        public string Alarm { get { return "Alarm"; } }
        /// <summary>
        /// ALARM_TEST and the later Test_Alarm are separate members with different casing in their
        /// text, upper case here and title case there. Each returns only its own literal, so
        /// switching a screen from one to the other changes how the label looks.
        /// </summary>
        public string ALARM_TEST { get { return "ALARM TEST"; } }
        public string TEST { get { return "TEST"; } }
        /// <summary>
        /// Each of the four Announce strings has one positional {0} slot that string.Format fills.
        /// For example, formatting AnnounceJobTotalPrice with the argument "$12.50" gives "Trip
        /// finished. Total Price is $12.50". The argument is inserted through its ToString or
        /// format item, so the currency symbol and decimals must already be in the argument or be
        /// produced by a culture-aware provider passed to string.Format.
        /// </summary>
        public string AnnounceFixedPriceJob { get { return "Trip started with a fixed price of {0}"; } }
        public string AnnounceJobStartedWithTariff { get { return "Trip started with meter tariff {0}"; } }
        public string AnnounceJobTariffUpdate { get { return "Meter tariff has changed to tariff {0}"; } }
        public string AnnounceJobTotalPrice { get { return "Trip finished. Total Price is {0}"; } }
        public string More_Plots { get { return "More Plots"; } }
        public string A_card_payment_cannot_be_made_while_the_meter_is_running { get { return "A card payment cannot be made while the meter is running."; } }
        public string A_credit_card_has_been_added { get { return "A credit card has been added."; } }
        /// <summary>
        /// Lower-case fragment with no leading or trailing space, so any caller that joins it into
        /// a sentence must add a space on both sides.
        /// </summary>
        public string a_new { get { return "a new"; } }
        /// <summary>
        /// The text says the download has finished, whatever the member name says. Code that shows
        /// it while a download is still running will tell the driver it is already done.
        /// </summary>
        public string A_new_version_of_this_app_is_being_downloaded { get { return "A new version of this app has been downloaded."; } }
        /// <summary>
        /// The embedded \n breaks the message into two lines in any control that honours line
        /// breaks. The second line refers to a button, so the screen showing this text is expected
        /// to show that button too.
        /// </summary>
        public string Abbreviated_Trip_Instruction { get { return "There are more details available for this trip.\nPlease press the button to retrieve them."; } }
        public string Accept { get { return "Accept"; } }
        public string Accepted { get { return "Accepted"; } }
        public string Account { get { return "Account"; } }
        public string Account_error { get { return "Account error"; } }
        public string Account_is_already_present { get { return "Account is already present"; } }
        public string Account_number_missing { get { return "Account number missing"; } }
        public string Account_Paid { get { return "Account Paid"; } }
        public string Account_Validation_Failure { get { return "Account Validation Failure"; } }
        public string Acct { get { return "Acct"; } }
        public string Acknowledge { get { return "Acknowledge"; } }
        public string Action { get { return "Action"; } }
        public string Active_Trips { get { return "Active Trips"; } }
        public string Add_Account { get { return "Add Account"; } }
        public string Add_Acct { get { return "Add Acct"; } }
        /// <summary>
        /// The member is named for adding a card but returns "Key-in Card". Screens get this
        /// wording, not the wording the name suggests.
        /// </summary>
        public string Add_Card { get { return "Key-in Card"; } }
        public string Add_Payment_Method { get { return "Add Payment Method"; } }
        public string Add_Promotion { get { return "Add Promotion"; } }
        public string Add_Tip { get { return "Add Tip"; } }
        /// <summary>
        /// Four positional slots, the first three separated by spaces and the fourth after a comma.
        /// For example, string.Format(AddressFormat, "A", "B", "C", "D") gives "A B C, D". Fewer
        /// than four arguments throws FormatException. An empty middle argument leaves two spaces
        /// in a row, because the separators are literal.
        /// </summary>
        public string AddressFormat { get { return "{0} {1} {2}, {3}"; } }
        /// <summary>
        /// The same four slots as AddressFormat, but a newline replaces the comma before the
        /// fourth. The arguments "A", "B", "C", "D" give "A B C" on one line and "D" on the next.
        /// </summary>
        public string AddressMultiLineFormat { get { return "{0} {1} {2}\n{3}"; } }
        /// <summary>
        /// Pairs with Delay further down, whose text is "Adjust ETA". This prompt asks for minutes
        /// from now, so the value entered is relative, not a clock time.
        /// </summary>
        public string Adjust_ETA_Instructions { get { return "Please enter the new ETA in minutes from now"; } }
        public string AdvanceBooking_Abbreviation { get { return "AB"; } }
        public string Admin_Log_Off { get { return "Admin Log Off"; } }
        public string Advance { get { return "Advance"; } }
        public string Advance_Bookings { get { return "Advance Bookings"; } }
        public string Alarm_Status { get { return "Alarm Status"; } }
        public string Amount { get { return "Amount"; } }
        public string An_account_has_already_been_charged { get { return "An account has already been charged"; } }
        public string Another_taxi_in_your_area_accepted_before_you { get { return "Another taxi in your area accepted before you."; } }
        public string Approved_Payments { get { return "Approved Payments"; } }
        public string Area { get { return "Area"; } }
        /// <summary>
        /// Area_Abbr is a single letter, like the other one-letter abbreviations in this class.
        /// Rank_Abbr and Roster_Abbreviation both return "R", so a one-letter label alone cannot
        /// tell a rank from a roster on screen.
        /// </summary>
        public string Area_Abbr { get { return "A"; } }
        /// <summary>
        /// Starts with a space and has no subject, so it is appended to a word already on screen.
        /// Appending it to "X" gives "X area, select it on the map.".
        /// </summary>
        public string area_select_it_on_the_map { get { return " area, select it on the map."; } }
        public string AreaBoundary { get { return "Area boundary"; } }
        public string Are_you_sure_you_want_to_cancel_current_fare { get { return "Are you sure you want to cancel current fare?"; } }
        public string Are_you_sure_you_want_to_start_the_meter { get { return "Are you sure you want to start the meter?"; } }
        public string Arrive { get { return "Arrive"; } }
        public string Arrived { get { return "Arrived"; } }
        /// <summary>
        /// Ends with a colon and a space, so a value can be appended directly. Appending "5" gives
        /// "Asked: 5".
        /// </summary>
        public string Asked { get { return "Asked: "; } }
        public string Asset_Id { get { return "Asset Id"; } }
        /// <summary>
        /// Asset_Id and Asset_ID differ only in the case of the last letter, in both the member
        /// name and the text. They are separate members and each returns its own literal.
        /// </summary>
        public string Asset_ID { get { return "Asset ID"; } }
        public string Assets { get { return "Assets"; } }
        public string Attempting_Connection { get { return "Attempting Connection..."; } }
        public string Attempting_Login { get { return "Attempting Login..."; } }
        /// <summary>
        /// Starts with a space so a count can go right before it. Appending it to "3" gives "3
        /// attempts remaining.".
        /// </summary>
        public string attempts_remaining { get { return " attempts remaining."; } }
        public string Audio_notification_on_Area_Change { get { return "Audio notification on Area change"; } }
        public string Audio_notification_on_Available_Trips_update { get { return "Audio notification on Available Trips update"; } }
        public string Audio_notification_on_Plot_Position_Change { get { return "Audio notification on Plot Position change"; } }

        /// <summary>
        /// Virtual, so a derived language class can replace this label alone. The returned text
        /// uses the spelling "Authorization" regardless of how the member name is spelled.
        /// </summary>
        public virtual string Authorisation_Code
        {
            get { return "Authorization Code"; }
        }

        /// <summary>
        /// These three getters are virtual, like Authorisation_Code, so each can be overridden
        /// separately. The non-virtual members around them stay fixed for every subclass.
        /// </summary>
        public virtual string Authorizing { get { return "Authorizing..."; } }
        public virtual string Auto_Center_Switched_Off { get { return "Auto Center Switched Off"; } }
        public virtual string Auto_Center_Switched_On { get { return "Auto Center Switched On"; } }
        public string Auto_Start_On_Boot { get { return "Auto Start On Boot"; } }
        public string Automatically_change_plotted_area_when_you_ender_a_new_area { get { return "Automatically change plotted area when you enter a new area."; } }
        public string Automatically_plot_into_new_area_when_you_exit_your_current_plots_restriction_perimeter { get { return "Automatically plot into a new area when you exit your current plot's restriction perimeter."; } }
        public string AutoPlot_Options { get { return "Auto-Plot Options"; } }
        public string Available { get { return "Available"; } }
        public string Available_Trips { get { return "Available Trips"; } }
        public string Awaiting_response_from_base { get { return "Awaiting response from base"; } }
        public string Back { get { return "Back"; } }
        public string Back_To_App { get { return "Back To App"; } }
        public string Balance { get { return "Balance"; } }
        public string Base_Connectivity_Established { get { return "Base Connectivity Established"; } }
        public string beep { get { return "beep"; } }
        public string Better_luck_next_time { get { return "Better luck next time."; } }
        public string BluetoothUSB_Address { get { return "Bluetooth/USB Address"; } }
        public string Booked_Trips { get { return "Booked Trips"; } }
        public string Break { get { return "Break"; } }
        public string Calculated_Fare { get { return "Calculated Fare"; } }
        public string Call { get { return "Call"; } }
        /// <summary>
        /// One slot before the question mark. Formatting with "X" gives "Call X?", and the argument
        /// is inserted exactly as given.
        /// </summary>
        public string Call_Number { get { return "Call {0}?"; } }
        public string Call_Out { get { return "Call Out"; } }
        public string Call_Operator { get { return "Call Operator"; } }
        public string Cancel { get { return "Cancel"; } }
        public string Cancel_At_Door { get { return "Cancel At Door"; } }
        /// <summary>
        /// Cancel_Fare and Cancel_MidTrip_Payment are virtual. Cancel_MultiHire_Rideshare_Payment
        /// returns the same wording as Cancel_MidTrip_Payment but does not read it and is not
        /// virtual. Overriding Cancel_MidTrip_Payment in a derived class therefore leaves the
        /// rideshare text at "Cancel Mid-Trip Payment".
        /// </summary>
        public virtual string Cancel_Fare { get { return "Cancel Fare"; } }
        public virtual string Cancel_MidTrip_Payment { get { return "Cancel Mid-Trip Payment"; } }
        public string Cancel_MultiHire_Rideshare_Payment { get { return "Cancel Mid-Trip Payment"; } }
        public string Cancel_Transaction { get { return "Cancel Transaction"; } }
        public string Cannot_add_account_card_payment { get { return "Cannot add account card payment"; } }
        public string Cannot_Add_Promotion_A_promotion_is_already_present_on_this_trip { get { return "Cannot Add Promotion: A promotion is already present on this trip"; } }
        /// <summary>
        /// Ends with a space and leaves the object out, so a noun is appended by the caller.
        /// Appending "card" gives "Cannot authorize a card".
        /// </summary>
        public string Cannot_authorize_a { get { return "Cannot authorize a "; } }
        public string Cannot_Forward_Plot_Into_A_Rank { get { return "Cannot Forward Plot into a Rank."; } }
        /// <summary>
        /// Two slots split by an embedded newline. Formatting with "A" and "B" gives "Cannot plot A
        /// currently" on one line and "Please leave B" on the next, so the order of the arguments
        /// decides which area is named in which line.
        /// </summary>
        public string Cannot_plot_x_currently_n_Please_leave_x { get { return "Cannot plot {0} currently\nPlease leave {1}"; } }
        /// <summary>
        /// The second slot takes the remaining wait. Formatting with "A" and 30 gives "Cannot plot
        /// A for another 30 seconds", and the plural "seconds" is literal whatever the number.
        /// </summary>
        public string Cannot_plot_x_for_another_n_seconds { get { return "Cannot plot {0} for another {1} seconds"; } }
        /// <summary>
        /// Trailing space and no amount, so the caller appends the amount. Appending "0.00" gives
        /// "Cannot process a payment amount of 0.00".
        /// </summary>
        public string Cannot_process_a_payment_amount_of { get { return "Cannot process a payment amount of "; } }
        public string Cannot_replot_x_currently { get { return "Cannot replot {0} currently"; } }
        public string Car { get { return "Car"; } }

        /// <summary>
        /// Virtual and returns a license-plate label. Enter_Car_Registration_Number repeats
        /// "License Plate #" in its own literal rather than reading this one, so a derived class
        /// that overrides one must override the other to keep the label and its prompt matching.
        /// </summary>
        public virtual  string Car_Registration_Number
        {
            get { return "License Plate #"; }
        }

        public string Card { get { return "Card"; } }
        public string Card_Balance { get { return "Card Balance"; } }
        public string Card_Charged { get { return "Card Charged"; } }
        public string Card_Declined { get { return "Card Declined"; } }
        public string Card_Fee { get { return "Card Fee"; } }
        /// <summary>
        /// The single slot takes the expiry shown to the driver. Formatting with "01/20" gives "The
        /// card is expired and can not be used. Expiry: 01/20", so the caller decides how the
        /// expiry is written.
        /// </summary>
        public string Card_Is_Expired { get { return "The card is expired and can not be used. Expiry: {0}"; } }
        public string Card_Number { get { return "Card Number"; } }
        public string Card_Number_is_required { get { return "Card Number is required."; } }
        public string Cars_In_Front { get { return "Cars in front"; } }
        public string Cash { get { return "Cash"; } }
        public string Cash__Credit { get { return "Cash / Credit"; } }

        /// <summary>
        /// Virtual, like Center below, so the cash-out button label can be replaced by a derived
        /// class without touching Cash_Portion or Cash_Received.
        /// </summary>
        public virtual string Cash_Out
        {
            get { return "Cash Out"; }
        }

        public string Cash_Portion { get { return "Cash Portion"; } }
        public string Cash_Received { get { return "Cash Received"; } }
        public string Change { get { return "Change"; } }
        public string Change_Given { get { return "Change Given"; } }
        public string Change_Owing { get { return "Change Owing"; } }
        public string Changelog { get { return "Changelog"; } }
        public string Change_Driver_PIN_request_failed { get { return "Change Driver PIN request failed"; } }
        public string Change_PIN { get { return "Change PIN"; } }

        public virtual string Center
        {
            get { return "Center"; }
        }

        /// <summary>
        /// The first slot is the area being changed to and the second is the area whose plot would
        /// be lost. Formatting with "A" and "B" names A as the new area and B as the one lost, so
        /// swapping the arguments reverses the warning.
        /// </summary>
        public string Changing_Soon_To_Clear_Plotting { get { return "Changing Soon To Clear Area to {0}. You will lose your current plot in area {1} if you continue."; } }
        public string Changing_these_settings_may_inhibit_your_connection_to_the_dispatch_server { get { return "Changing these settings may inhibit your connection to the dispatch server"; } }
        public string Charge { get { return "Charge"; } }
        public string Charge_Account { get { return "Charge Account"; } }
        public string Charge_Card { get { return "Charge Card"; } }
        public string Check_For_Updates { get { return "Check For Updates"; } }
        public string City_Id { get { return "City Id"; } }
        public string Clear { get { return "Clear"; } }
        public string Clear_Driver_Destination { get { return "Clear Driver Destination"; } }
        public string Clear_Local_Destination { get { return "Clear Local Destination"; } }
        public string Clear_Price { get { return "Clear Price"; } }
        public string Clear_Signature { get { return "Clear Signature"; } }
        public string Clear_Trip_History { get { return "Clear Trip History"; } }
        public string Close { get { return "Close"; } }
        public string CLR { get { return "CLR"; } }
        public string Collapse_Fare_Calculator { get { return "Collapse Fare Calculator"; } }
        public string Collapse_Meter { get { return "Collapse Meter"; } }
        public string Conditional_Prospects { get { return "Conditional Prospects"; } }
        public string Conditions_Abbreviation { get { return "C"; } }
        public string Config_Module { get { return "Config Module"; } }
        public string Configuration { get { return "Configuration"; } }
        public string Confirm { get { return "Confirm"; } }
        public string Confirm_New_PIN { get { return "Confirm New PIN"; } }
        public string Confirm_On_Duty { get { return "Confirm On Duty"; } }
        public string Confirm_Plot { get { return "Confirm Plot"; } }
        public string Congratulations { get { return "Congratulations! "; } }
        public string Connect { get { return "Connect"; } }
        public string Connect_Devices { get { return "Connect Devices"; } }
        public string Connect_to_Server { get { return "Connect to Server"; } }
        public string Connected { get { return "Connected"; } }
        public string Connected_to { get { return "Connected to: "; } }
        public string Connecting { get { return "Connecting..."; } }
        public string Continue { get { return "Continue"; } }
        public string Control { get { return "Control"; } }
        public string Cover { get { return "Cover"; } }
        public string Cover_Jobs { get { return "Cover Jobs"; } }

        /// <summary>
        /// A custom DateTime format string, not a sentence. HH gives a two-digit 24-hour hour, mm
        /// the minutes, ddd the short day name, d the day of the month without a leading zero, and
        /// MMM the short month name. The day and month names come from the culture passed to
        /// ToString. Passing Culture gives English names; with no provider the current thread
        /// culture is used.
        /// </summary>
        public string Cover_Advanced_Booking_Date_Format { get { return "HH:mm ddd d MMM"; } }

        public string Creating_Street_Hail { get { return "Creating Street Hail"; } }
        public string Credit_Card { get { return "Credit Card"; } }
        public string Credit_Card_Declined { get { return "Credit Card Declined"; } }
        public string Current_PIN { get { return "Current PIN"; } }
        public string Current_Status { get { return "Current Status"; } }
        public string Customer { get { return "Customer"; } }
        public string Customer_Receipt { get { return "Customer Receipt"; } }
        public string CVV_is_required { get { return "CVV is required."; } }
        /// <summary>
        /// The \n\n puts a blank line between the two sentences in a control that honours newlines.
        /// </summary>
        public string Data_received_login_details_not_verified_offline_expired { get { return "Dispatch data was received, but your login could not be confirmed.\n\nYour offline credentials have now expired. Please log on again."; } }
        /// <summary>
        /// Another custom DateTime format. dddd gives the full day name, MMMM the full month name
        /// and d the day number; the comma and space are literal. As with the booking format, the
        /// names follow the culture passed to ToString, so use Culture for English output.
        /// </summary>
        public string Date_Format_Job { get { return "dddd, MMMM d"; } }
        public string Day { get { return "Day"; } }
        public string Decline { get { return "Decline"; } }
        public string Deductible { get { return "Deductible"; } }
        public string Default { get { return "Default"; } }
        /// <summary>
        /// A long legal text held in one literal. Its six lines are separated by single \n
        /// characters with no blank lines between them, so any paragraph spacing has to come from
        /// the view that shows it.
        /// </summary>
        public string DefaultDisclaimerText { get { return "It is your responsibility to observe safe driving practices and to place, secure, and use your product in a safe manner.\nDo not operate your Corvane product while driving and only use the Corvane product when safe to do so.\nCorvane does not warrant that any information provided by the Corvane product is accurate or complete.\nYou should use your Corvane product as a driving aid only and use your own judgement while driving, including taking into account the prevailing road conditions and the characteristics of the vehicle you are driving.\nTo the extent permitted by law, you accept full responsibility (and Corvane disclaims all liability) for any loss, liability or damage arising out of or in connection with the use of this product including in negligence (as well as the use of any information provided by the product or any failure in the operation of the product).\nYour continued use of this Corvane product will mean that you have accepted these terms."; } }
        /// <summary>
        /// Held as one paragraph with no embedded newlines, unlike DefaultDisclaimerText, so it
        /// wraps only where the showing control wraps it.
        /// </summary>
        public string DefaultTermsAndConditionsText { get { return "In no event shall Corvane or any of its affiliates or content providers be liable for any damages whatsoever, including but not limited to any direct, indirect, special, consequential, punitive or incidental damages, or damages for loss of use, profits, data or other intangibles arising out of or related to the use, inability to use, unauthorised use, performance or non-performance of this Web site, even if Corvane has been advised previously of the possibility of such damages and whether such damages arise in the contract, negligence, tort under statue, in equity, at law or otherwise."; } }
        public string Defect_Report { get { return "Defect Report"; } }
        /// <summary>
        /// The member is named Delay but returns "Adjust ETA", which matches the minutes-from-now
        /// prompt in Adjust_ETA_Instructions.
        /// </summary>
        public string Delay { get { return "Adjust ETA"; } }
        public string Deplot { get { return "Deplot"; } }
        /// <summary>
        /// The first slot names what is deplotted and the second when. Formatting with "A" and
        /// "30s" gives "Deplot A in 30s", so any unit must be inside the second argument.
        /// </summary>
        public string Deplot_in { get { return "Deplot {0} in {1}"; } }
        public string Destination { get { return "Destination"; } }
        public string Device { get { return "Device"; } }
        public string Device_Information { get { return "Device Information"; } }
        public string Device_Verification { get { return "Device Verification"; } }
        public string Devices { get { return "Devices"; } }
        public string Different_Payment_Method { get { return "Different Payment Method"; } }
        public string Disallowed_Roster_Area_Deplotted { get { return "You have been deplotted because the current Roster doesn't allow the Area/Rank"; } }
        public string Disclaimer { get { return "Disclaimer"; } }
        public string Disconnect { get { return "Disconnect"; } }
        public string Disconnected { get { return "Disconnected"; } }
        /// <summary>
        /// Abbreviation ending with a colon and space, so a distance value is appended directly
        /// after it.
        /// </summary>
        public string Dist { get { return "Dist.: "; } }
        public string Distance { get { return "Distance"; } }
        public string Do_you_want_to_log_off { get { return "Do you want to log off?"; } }
        /// <summary>
        /// Same split as the cancel labels: the rideshare variant repeats this question in its own
        /// literal and is not virtual, so overriding this member does not change it.
        /// </summary>
        public virtual string Do_you_wish_to_cancel_this_midtrip_payment { get { return "Do you wish to cancel this mid-trip payment?"; } }
        public string Do_you_wish_to_cancel_this_multihire_rideshare_payment { get { return "Do you wish to cancel this mid-trip payment?"; } }
        public string Driver { get { return "Driver"; } }
        public string Driver_Destination { get { return "Driver Destination"; } }
        public string Driver_Information { get { return "Driver Information"; } }
        public string Driver_Number_and_PIN_are_required { get { return "Driver Number and PIN are required."; } }
        /// <summary>
        /// Reads GlobalState.IsPhone on every access and returns "Portal" when it is true,
        /// otherwise "Driver Portal". Nothing is cached, so a label refreshed after that flag
        /// changes shows the other form.
        /// </summary>
        public string Driver_Portal { get { return GlobalState.IsPhone ? "Portal" : "Driver Portal"; } }
        public string Driver_Receipt { get { return "Driver Receipt"; } }
        public string Driver_Set_Price_Has_Expired { get { return "Driver Set Price Has Expired"; } }
        public string Drop_Off { get { return "Drop Off"; } }
        /// <summary>
        /// Ends with "# " so the trip number can be appended right after it. Appending "42" gives
        /// "Duplicate transaction: Card used for trip # 42".
        /// </summary>
        public string Duplicate_transaction_Card_used_for_trip { get { return "Duplicate transaction: Card used for trip # "; } }
        public string Duration { get { return "Duration"; } }
        public string Email { get { return "Email"; } }
        public virtual string Enable { get { return "Enable"; } }
        public string Enable_Meter_Announcements { get { return "Enable Meter Announcements"; } }
        public string End { get { return "End"; } }
        public string End_Of_Shift_Reconciliation { get { return "End Of Shift Reconciliation"; } }
        public string End_Of_Trip { get { return "End Of Trip"; } }
        public string Enter_a_valid_Area { get { return "Enter a Valid Area"; } }

        /// <summary>
        /// Virtual; see Car_Registration_Number for keeping the two plate texts in step. The
        /// non-virtual Enter_Registration_Number returns the separate text "Enter Registration #".
        /// </summary>
        public virtual  string Enter_Car_Registration_Number
        {
            get { return "Enter License Plate #"; }
        }

        public string Enter_Driver_Number { get { return "Enter Driver #"; } }
        public string Enter_Passenger_Verification_Code_to_proceed { get { return "Enter Passenger Verification Code to proceed"; } }
        public string Enter_PIN { get { return "Enter PIN"; } }
        public string Enter_PIN_to_modify_connection_settings { get { return "Enter PIN to modify connection settings"; } }
        public string Enter_PIN_to_modify_settings { get { return "Enter PIN to modify settings"; } }
        public string Enter_Registration_Number { get { return "Enter Registration #"; } }
        public string Enter_Security_Code { get { return "Enter Security Code"; } }
        public string Enter_Split { get { return "Enter Split"; } }
        public string Enter_Tip { get { return "Enter Tip"; } }
        public string Error { get { return "Error"; } }
        public string Error_Applying_Card_Payment { get { return "Error Applying Card Payment"; } }
        public string ETA { get { return "ETA"; } }
        public string Exit { get { return "Exit"; } }
        public string Expand_Fare_Calculator { get { return "Expand Fare Calculator"; } }
        public string Expand_Meter { get { return "Expand Meter"; } }
        /// <summary>
        /// These three texts only describe checks: a two-digit month from 01 to 12 and a two-digit
        /// year from 00 to 99. This class does not apply those limits.
        /// </summary>
        public string Expiration_MMYY { get { return "Expiration (MM/YY)"; } }
        public string Expiration_month_must_be_between_01_and_12 { get { return "Expiration month must be between 01 and 12."; } }
        public string Expiration_Year_must_be_between_00_and_99 { get { return "Expiration Year must be between 00 and 99."; } }
        public string Expires { get { return "Expires"; } }
        public string Extend { get { return "Extend"; } }
        public string External { get { return "External"; } }
        /// <summary>
        /// The \n puts "Please try again later" on its own line.
        /// </summary>
        public string External_Availability_status_change_failednPlease_try_again_later { get { return "External Availability status change failed\nPlease try again later"; } }
        public string External_System { get { return "External System"; } }
        public string Ext_System { get { return "Ext System"; } }
        public string Extras { get { return "Extras"; } }
        public string Fake_GPS_Detected { get { return "Fake GPS Detected"; } }
        public string Fake_GPS_Detected_Unable_to_Plot { get { return "Fake GPS Detected. Unable to Plot."; } }
        public string Fare { get { return "Fare"; } }
        /// <summary>
        /// Returns "Fare", the same text as the Fare member, but it is a separate literal; changing
        /// one does not change the other.
        /// </summary>
        public string Fare_Breakdown { get { return "Fare"; } }
        public string Fare_Calculator { get { return "Fare Calculator"; } }
        /// <summary>
        /// Fare_Dist_m, Fare_Time_s, Flag_Fall_m, Odom_Dist_m and Trip_Dist_m are label prefixes
        /// ending in ": ". The unit is only written inside the text ("(m)" metres, "(s)" seconds),
        /// so the values appended after them must already be in those units.
        /// </summary>
        public string Fare_Dist_m { get { return "Fare Dist (m): "; } }
        public string Fare_Select_Instructions { get { return "Please select the Meter Tariff for the next leg"; } }
        public string Fare_Time_s { get { return "Fare Time (s): "; } }
        public string Fare_Type { get { return "Fare Type"; } }
        public string Fee { get { return "Fee"; } }
        public string Fees { get { return "Fees"; } }
        /// <summary>
        /// Finalize is virtual and the two payment labels below build on it. For example, a derived
        /// class overriding Finalize to "Complete" makes both read "Complete Mid-Trip Payment"
        /// without overriding them.
        /// </summary>
        public virtual string Finalize { get { return "Finalize"; } }
        /// <summary>
        /// Concatenates the virtual Finalize with a fixed suffix on every read, so each access
        /// builds a new string. The suffix is not taken from MidTripPayment, so overriding
        /// MidTripPayment does not change this label.
        /// </summary>
        public virtual string Finalize_MidTrip_Payment { get { return Finalize + " Mid-Trip Payment"; } }
        /// <summary>
        /// Built the same way as Finalize_MidTrip_Payment and gives the same text, so the rideshare
        /// and mid-trip finalize buttons read alike unless one is overridden.
        /// </summary>
        public virtual string Finalize_MultiHire_Rideshare_Payment { get { return Finalize + " Mid-Trip Payment"; } }
        public virtual string Finalize_Price { get { return "Finalize Price"; } }
        public string First_to_request_wins { get { return "First to request wins!"; } }
        public string Fixed_Price { get { return "Fixed Price"; } }
        /// <summary>
        /// The four fixed-price notes form two pairs. The job-offer pair and the set-price pair
        /// each have an "include all" wording, saying the price covers fees and tolls, and an "add
        /// extras" wording, saying levies or tolls come on top. Choosing the wrong one of a pair
        /// tells the driver the opposite about tolls.
        /// </summary>
        public string Fixed_Price_JobOffer_Include_All_Message { get { return "NOTE: Fixed price accounts for all applicable fees and road tolls"; } }
        public string Fixed_Price_JobOffer_Add_Extras_Message { get { return "NOTE: Levies and/or Tolls will be added on top of the Fixed Price"; } }
        public string Fixed_Price_Set_Price_Include_All_Message { get { return "NOTE: When setting the price for a job, please ensure to account for all applicable fees and road tolls. Thank you."; } }
        public string Fixed_Price_Set_Price_Add_Extras_Message { get { return "NOTE: Please inform passenger that this price doesn't include levies and/or tolls"; } }
        public string Flagfall { get { return "Flagfall"; } }
        public string Flag_Fall_m { get { return "Flag Fall (m): "; } }
        public string Fleet { get { return "Fleet"; } }
        public string Fleet_Abbreviation { get { return "F"; } }
        public string For { get { return "for"; } }
        public string Foreign_Currency { get { return "Foreign Currency"; } }
        public string ForgotPIN { get { return "Forgot PIN"; } }
        public string Forward_Plot { get { return "Forward Plot"; } }
        /// <summary>
        /// The single slot appears twice, so one argument fills both. Formatting with "A" gives
        /// "Forward plotting into A will automatically give you a plot position once you reach the
        /// plot restriction for A.".
        /// </summary>
        public string Forward_plotting_into { get { return "Forward plotting into {0} will automatically give you a plot position once you reach the plot restriction for {0}."; } }
        public string Free { get { return "Free"; } }
        /// <summary>
        /// from_here and from_pickup start with a space so they can follow a distance or time value
        /// directly. "2 km" plus from_pickup gives "2 km from pickup".
        /// </summary>
        public string from_here { get { return " from here"; } }
        public string from_pickup { get { return " from pickup"; } }
        public string Full_Fare { get { return "Full Fare"; } }
        public string Gantry_Name { get { return "Gantry Name"; } }
        public string Go_Off_Duty { get { return "Go Off Duty"; } }
        public string Go_Offline { get { return "Go Offline"; } }
        public string Go_On_Duty { get { return "Go On Duty"; } }
        public string On_External_Trip { get { return "On External Trip"; } }
        public string Go_On_Hold { get { return "Go On Hold"; } }

        /// <summary>
        /// Go_Time_Off and Go_Time_On are virtual, so a derived class can rename this pair of duty
        /// actions while the other Go_ labels keep their wording.
        /// </summary>
        public virtual string Go_Time_Off
        {
            get { return "Go Time Off"; }
        }

        public virtual string Go_Time_On
        {
            get { return "Go Time On";}
        }
        public string Google_Play_Services_Error { get { return "Google Play Services Error"; } }
        /// <summary>
        /// The Google Play Services messages are whole sentences with no joining spaces. A caller
        /// that shows several of them together must add its own separator.
        /// </summary>
        public string Google_Play_Services_Update_in_progress { get { return "A Google Play Services update may be in progress."; } }
        public string Google_Play_Services_These_updates_take_five_min { get { return "These updates typically take about five minutes to complete."; } }
        public string Google_Play_Services_The_Driver_App_will_now_Close { get { return "The Driver App will now close. Please try again in a few moments."; } }
        public string Google_Play_Services_Sorry_Unsupported_Device { get { return "Sorry, this device is not supported"; } }
        public string GPS_Disconnected { get { return "GPS Disconnected"; } }
        public string GPS_Disconnected_Unable_to_request_trips { get { return "GPS Disconnected. Unable to request trips."; } }
        public string GPS_Hail { get { return "GPS Hail"; } }
        public string GPS_is_disconnected { get { return "GPS is disconnected."; } }
        /// <summary>
        /// has_been_updated and has_expired start with a space so a name can go before them. "X"
        /// plus has_expired gives "X has expired", with no full stop, unlike has_been_updated.
        /// </summary>
        public string has_been_updated { get { return " has been updated."; } }
        public string has_expired { get { return " has expired"; } }
        public string Hide_Fare_Calc { get { return "Hide Fare Calc"; } }
        public string Hide_Meter { get { return "Hide Meter"; } }
        public string Hired { get { return "Hired"; } }
        public string History { get { return "History"; } }
        public string Hold { get { return "Hold"; } }
        public string Home { get { return "Home"; } }
        public string Home_button_position { get { return "Home button position"; } }
        public string Hot_Plot { get { return "Hot Plot"; } }
        public string Hot_Zones { get { return "Hot Zones"; } }
        /// <summary>
        /// One slot for the area whose plot position would be lost. Formatting with "A" gives "If
        /// you Go Off Duty, you will lose your plot position in A and you will not be available for
        /// any dispatched trips.".
        /// </summary>
        public string If_you_Go_Off_Duty_you_will_lose_your_plot_position_in { get { return "If you Go Off Duty, you will lose your plot position in {0} and you will not be available for any dispatched trips."; } }
        public string If_you_go_Off_Duty_you_will_not_be_available_for_any_dispatched_trips { get { return "If you go Off Duty, you will not be available for any dispatched trips."; } }
        public string If_you_Remove_Forward_Plot_you_will_not_automatically_be_plotted_into { get { return "If you Remove Forward Plot, you will not automatically be plotted into {0} when you reach the plot restriction, but will continue to receive GPS trips."; } }
        public string If_you_Remove_Plot_you_will_lose_your_current_plot_in_X_but_you_will_be_available_for_GPS_trips { get { return "If you Remove Plot, you will lose your current plot in {0}, but you will be available for GPS trips."; } }
        public string Do_you_wish_to_remove_your_Soon_To_Clear_Plot { get { return "Do you wish to remove your Soon-To-Clear Plot?"; } }
        public string Ignore { get { return "Ignore"; } }
        public string Sybeno_SN { get { return "Sybeno S/N: "; } }
        public string Ignition_Status { get { return "Ignition Status"; } }
        public string Include_Abbreviation { get { return "Incl."; } }
        public string Install { get { return "Install"; } }
        public string Invalid_Account_Card { get { return "Invalid Account Card"; } }
        /// <summary>
        /// The slot takes the raw expiry text read from the card. Passing it unchanged shows the
        /// driver exactly what was read, including any unreadable characters.
        /// </summary>
        public string Invalid_expiration_date { get { return "Invalid expiration date. Expiry text read from card: {0}"; } }
        public string Invalid_expiration_month { get { return "Invalid expiration month."; } }
        public string Invalid_expiration_year { get { return "Invalid expiration year."; } }
        public string Invalid_odometer_reading { get { return "Invalid odometer reading."; } }
        public string Invalid_Security_Code { get { return "Invalid Securiy Code."; } }
        /// <summary>
        /// The slot comes first, so the argument is the subject. Formatting with "X" gives "X is
        /// expired".
        /// </summary>
        public string is_expired { get { return "{0} is expired"; } }
        public string Is_the_car_in_working_order { get { return "Is the car in working order ?"; } }
        public string is_not_a_valid_area_or_rank { get { return "{0} is not a valid area or rank."; } }
        public string Job_History { get { return "Job History"; } }
        /// <summary>
        /// The unit text is kilometres even in this en-US class. Nothing here converts distances,
        /// so values shown beside this label must already be in kilometres.
        /// </summary>
        public string Kilometers_short { get { return "Km"; } }
        /// <summary>
        /// The slot takes the language name and comes first. Formatting with "X" gives "X language
        /// is not supported. Text-To-Speech functionality will not be available".
        /// </summary>
        public string Language_is_not_supported_Text_To_Speech_functionality_will_not_be_available { get { return "{0} language is not supported. Text-To-Speech functionality will not be available"; } }

        /// <summary>
        /// Virtual, like List below, so the odometer label can be changed per derived language. The
        /// odometer messages that do not override stay as written here.
        /// </summary>
        public virtual string Last_entered_Odometer
        {
            get { return "Last entered Odometer"; }
        }
        public string Levies { get { return "Levies"; } }
        public string Lifetime_Totals { get { return "Lifetime Totals"; } }
        public virtual string List { get { return "List"; } }
        public string Local_Destination { get { return "Local Destination"; } }
        public string Locate { get { return "Locate"; } }
        public string Location_is_approximate_only { get { return "Location is approximate only"; } }
        public string Location_is_approximate_only_Navigation_not_available { get { return "Location is approximate only: Navigation not available"; } }
        public string Log_In { get { return "Log In"; } }
        /// <summary>
        /// Returns "Offline Log In", with the words in a different order from the member name.
        /// Login, Log_In and LogonSuccessful are further separate members, each with its own text.
        /// </summary>
        public string Log_In_Offline { get { return "Offline Log In"; } }
        public string Log_Off { get { return "Log Off"; } }

        public string Login { get { return "Login"; } }
        public string Login_Failed { get { return "Login Failed"; } }
        public string Logoff_Unavailable { get { return "Logoff Unavailable"; } }
        public string Loading { get { return "Loading..."; } }
        public string No_base_connectivity { get { return "No base connectivity."; } }
        public string Manual_Extras { get { return "Manual Extras"; } }
        public string Manual_Plot { get { return "Manual Plot"; } }
        public string Map { get { return "Map"; } }
        public string Map_Plot { get { return "Map Plot"; } }
        public string Map_Theme { get { return "Map Theme"; } }
        /// <summary>
        /// The \n gives a two-line "Mark All" / "Read" label for a narrow button. A single-line
        /// control that does not honour newlines would show the words run together or on one line.
        /// </summary>
        public string Mark_All_as_Read { get { return "Mark All\nRead"; } }
        public string Maximum { get { return "Maximum"; } }
        public string Maximum_account_payments_exceeded { get { return "Maximum account payments exceeded"; } }
        public string Merchant_ID { get { return "Merchant ID"; } }
        public string Message { get { return "Message"; } }
        public string Message_Car { get { return "Message Car"; } }
        public string Message_History { get { return "Message History"; } }
        public string Messages { get { return "Messages"; } }
        public string Message_to_base { get { return "Messages to base"; } }
        public string Meter { get { return "Meter"; } }
        public string Meter_Totals { get { return "Meter Totals"; } }
        /// <summary>
        /// Meter_Short returns the same text as Meter but is a separate literal; changing one does
        /// not change the other.
        /// </summary>
        public string Meter_Short { get { return "Meter"; } }
        public string Meter_announcements_on { get { return "Meter announcements on"; } }
        public string Meter_announcements_off { get { return "Meter announcements off"; } }
        public string Meter_engaged { get { return "Meter engaged"; } }

        /// <summary>
        /// Meter_Off is virtual, but Meter_Off_Short repeats "Meter Off" in its own literal.
        /// Overriding Meter_Off in a derived class therefore leaves the short form unchanged.
        /// </summary>
        public virtual string Meter_Off
        {
            get { return "Meter Off"; }
        }
        public string Meter_Off_Short { get { return "Meter Off"; } }
        /// <summary>
        /// The figure 100 is part of the literal text, not a parameter, so the message does not
        /// follow any distance threshold set in code. The \n puts the question on its own line.
        /// </summary>
        public string Meter_off_with_less_than_100_meters_driven { get { return "Meter off with less than 100 meters driven\nWhat was the reason?"; } }
        public string Meter_On { get { return "Meter On"; } }
        public string Meter_On_Short { get { return "Meter On"; } }
        public string Meter_price { get { return "Meter price"; } }
        public string Meter_price_before_correction { get { return "Meter price before correction"; } }

        /// <summary>
        /// Virtual. Finalize_MidTrip_Payment hard-codes its own " Mid-Trip Payment" suffix rather
        /// than reading this member, so overriding it renames only the places that read
        /// MidTripPayment directly.
        /// </summary>
        public virtual string MidTripPayment { get { return "Mid-Trip Payment"; } }

        public string Minutes_Short { get { return "mins"; } }

        /// <summary>
        /// An auto-property with an initializer, so one en-US CultureInfo is created when each
        /// instance is constructed and the same object is returned on every read. It is virtual, so
        /// a derived class can return another culture. With default en-US settings,
        /// 1234.5m.ToString("C", Culture) gives "$1,234.50", with "." as the decimal separator and
        /// "," for grouping.
        /// </summary>
        public virtual CultureInfo Culture { get; } = new CultureInfo("en-US");

        public string Missing_Fields { get { return "Missing Fields"; } }
        public string Mobile_Supervisor { get { return "Mobile Supervisor"; } }
        public string Mobile_Super { get { return "Mobile Super"; } }
        public string Modify { get { return "Modify"; } }
        public string Modify_Price { get { return "Modify Price"; } }
        public string Modify_Settings { get { return "Modify Settings"; } }
        public string Move_To_Next_Stop { get { return "Move To Next Stop"; } }
        public string MULTIDROP { get { return "MULTIDROP"; } }
        public string Multi_Hire_Dropoff { get { return "Multi-Hire Dropoff"; } }
        /// <summary>
        /// Start_Multi_Hire returns "Start Multi-Hire Trip", a longer text than the member name.
        /// Multi_Hire_Dropoff and Multi_Hire_Total are separate labels with their own literals.
        /// </summary>
        public string Start_Multi_Hire { get { return "Start Multi-Hire Trip"; } }
        public string Multi_Hire_Total { get { return "Multi-Hire Total"; } }
        public string My_Trips { get { return "My Trips"; } }
        public string Navigate_short { get { return "Nav"; } }
        public string Navigate { get { return "Navigate"; } }
        public string Navigation { get { return "Navigation"; } }
        public string Network { get { return "Network"; } }
        public string New_Message { get { return "New Message"; } }
        public string New_Msg { get { return "New Msg"; } }
        public string New_PIN { get { return "New PIN"; } }
        public string New_PIN_Confirmation_does_not_match_New_PIN { get { return "New PIN Confirmation does not match New PIN"; } }
        public string Night { get { return "Night"; } }
        public string Next { get { return "Next"; } }
        public string Next_Trip { get { return "Next Trip"; } }
        public string No { get { return "No"; } }
        public string No_advance_bookings_are_presently_available { get { return "No advance bookings are presently available."; } }
        public string No_automatic_action_will_occur_when_you_exit_your_plotted_area_boundary_or_plot_restriction_perimeter { get { return "No automatic action will occur when you exit your plotted area boundary or plot restriction perimeter."; } }
        public string Cannot_apply_card_payment_to_current_job { get { return "Cannot apply card payment to current job"; } }
        public string No_Conditions { get { return "No Conditions"; } }
        public string No_Device_Selected { get { return "No Device Selected"; } }
        public string No_GPS_Signal { get { return "No GPS Signal."; } }
        public string No_GPS_Signal_Unable_to_Plot { get { return "No GPS Signal. Unable to Plot."; } }
        public string No_Job_Conditions { get { return "No Job Conditions"; } }
        public string No_messages_available_at_this_time { get { return "No messages available at this time"; } }
        public string No_Meter_Connection_Deplotted { get { return "No Meter Connection. You have been Deplotted."; } }
        public string No_queries_available_at_this_time { get { return "No queries available at this time"; } }
        public string No_Show { get { return "No Show"; } }
        public string No_Show_option_will_become_available_in { get { return "No Show option will become available in"; } }
        public string No_Show_Charge { get { return "No Show Charge"; } }
        public string No_Show_Charge_Trip { get { return "No Show Charge Trip"; } }
        public string No_Show_Trips { get { return "No Show Trips"; } }
        public string No_Split { get { return "No Split"; } }
        public string No_stats_for_Area { get { return "No stats for Area "; } }
        public string No_trips_are_presently_available_for_request { get { return "No trips are presently available for request."; } }
        public string None { get { return "None"; } }
        public string Not_Accepted { get { return "Not Accepted"; } }
        public string Not_allowed_to_go_On_Hold_currently { get { return "Not allowed to go On Hold currently."; } }
        public string Not_now { get { return "Not now"; } }
        public string Now { get { return "Now"; } }
        public string Number { get { return "Number"; } }
        public string Number_of_fixed_price_corrected_jobs_Short { get { return "Fixed price corrected"; } }
        public string Odom_Dist_m { get { return "Odom Dist (m): "; } }
        public string Off_Duty { get { return "Off Duty"; } }
        /// <summary>
        /// The member is named for a mode but returns only "Offline".
        /// Offline_Mode_Plot_Not_Available is the longer explanation shown when plotting is
        /// refused.
        /// </summary>
        public string Offline_Mode { get { return "Offline"; } }
        public string Offline_Mode_Plot_Not_Available { get { return "Plot unavailable in offline mode"; } }
        public string Only_allowed_to_do_an_offline_logon_if_there_has_been_a_succesfull_online_login_before { get { return "You are only allowed to do an offline login if there has been a successful online login before."; } }
        public string On_Duty { get { return "On Duty"; } }
        public string On_Duty_Confirmation_Timer_Expired { get { return "On Duty Confirmation Timer Expired"; } }
        public string On_Hold { get { return "On Hold"; } }
        public string On_Job { get { return "On Job"; } }
        public string On_Penalty_Unable_to_request_trips { get { return "On Penalty. Unable to request trips."; } }
        public string On_Trip { get { return "On Trip"; } }
        public string Open_App_Settings { get { return "Open App Settings"; } }
        /// <summary>
        /// Embedded \n splits the button into "Bluetooth" and "Settings" lines.
        /// </summary>
        public string Open_Bluetooth_Settings { get { return "Bluetooth\nSettings"; } }
        public string Options { get { return "Options"; } }
        public string Order { get { return "Order"; } }
        public string OS_Version { get { return "OS Version: "; } }
        public string Pages { get { return "Pages: "; } }
        public string Passengers { get { return "Passengers"; } }
        public string Passenger_Type { get { return "Passenger Type"; } }
        public string Passenger_Type_Abbr { get { return "Pass Type"; } }
        public string Passengers_Extras { get { return "Extras"; } }
        /// <summary>
        /// Ends at "this" with no trailing space or full stop, so the caller appends the rest with
        /// its own leading space. Appending " trip." gives "Please select the extras that apply for
        /// this trip.".
        /// </summary>
        public string Passengers_Extras_Instructions { get { return "Please select the extras that apply for this"; } }
        public string Passenger_On_Board { get { return "Passenger On Board"; } }
        public string Passenger_Select_Instructions { get { return "Please select the right amount of passengers for the next part of the trip"; } }
        public string Past_Job { get { return "Past Job"; } }
        public string Past_Trip { get { return "Past Trip"; } }
        public string Password { get { return "Password"; } }
        public string Payment_Abbreviation { get { return "M"; } }
        public string Payment_Authorized { get { return "Payment Authorized"; } }
        public string Payment_Due { get { return "Payment Due"; } }
        public string Payment_Rejected { get { return "Payment Rejected"; } }
        public string Payment_Share { get { return "Payment Share"; } }
        public string Payment_Sucessfully_Reversed { get { return "Payment Sucessfully Reversed. You have not been charged"; } }
        public string Payment_Terminal { get { return "Payment Terminal"; } }
        public string Payment_Terminal_Error { get { return "Payment Terminal Error"; } }
        public string Payment_Account_Error_Could_not_parse_XML_response { get { return "Payment Account Error: Could not parse XML response"; } }
        public string Payment_Terminal_SN { get { return "Payment Terminal S/N: "; } }
        /// <summary>
        /// Two slots, the old serial number then the new one, and \n\n blank lines between
        /// paragraphs. Formatting with "A" and "B" reads "(from A to B)", so reversed arguments
        /// report the change backwards.
        /// </summary>
        public string Payment_Terminal_SN_Changed { get { return "The Payment Terminal Serial# has changed since the last time (from {0} to {1}).\n\nThis may indicate that the Payment Terminal has been Tampered with.\n\nIf the Payment Terminal was legitimately changed, this warning may be ignored."; } }
        public string Pay { get { return "Pay"; } }
        public string Payment_Approved { get { return "Payment Approved"; } }
        public string Payments { get { return "Payments"; } }

        /// <summary>
        /// Payments_View_Title is virtual and the hide-fare-breakdown title below is not. Both read
        /// the non-virtual Payments and give "Payments". A derived class can override only the
        /// first, so the two titles can then differ.
        /// </summary>
        public virtual string Payments_View_Title { get { return Payments; } }
        public string Payments_View_Hide_Fare_Breakdown_Title { get { return Payments; } }

        public string Pending_Payments { get { return "Pending Payments"; } }
        public string Pending_Splits { get { return "Pending Splits"; } }
        public string Perform { get { return "Perform"; } }
        public string Performed { get { return "Performed"; } }

        public string Permissions { get { return "Permissions"; } }
        public string Permission_Bluetooth { get { return "Bluetooth - Nearby devices"; } }
        public string Permission_Bluetooth_Tethering { get { return "Bluetooth Tethering"; } }
        public string Permission_Bypass { get { return "Continue without permissions"; } }
        public string Permission_ForegroundLocation { get { return "Location While In Use"; } }
        public string Permission_BackgroundLocation { get { return "Background Location"; } }
        public string Permission_External_Storage { get { return "File Storage"; } }
        public string Permission_Phone_State { get { return "Phone Calls"; } }
        public string Permission_Audio_Recording { get { return "Audio Recording"; } }
        /// <summary>
        /// The \n puts the restart note in brackets on a second line under the permission name.
        /// </summary>
        public string Permission_Install_Packages { get { return "Install Updates\n(App restart required)"; } }
        public string Permission_Appear_On_Top { get { return "Appear On Top"; } }
        /// <summary>
        /// The text says the app will now close. Showing it is only correct where the app really
        /// closes after the overlay permission is first granted.
        /// </summary>
        public string Permission_Stopping_App_Rationale { get { return "Because this is the first time the Overlay permission has been added, the DriverApp will now close.\n\nPlease re-start the application to continue."; } }
        public string Permissions_Required { get { return "Permissions Required"; } }
        /// <summary>
        /// The text quotes two button captions, 'Request Permissions' and 'Open App Settings',
        /// which are the texts of Request_Permissions and Open_App_Settings. If either of those
        /// members changes, this note has to change with it.
        /// </summary>
        public string Permissions_Fallback_Instructions { get { return "Note: If the 'Request Permissions' Button is not working Select the permissions in the App Settings by pressing the 'Open App Settings' Button."; } }
        public string Phone { get { return "Phone"; } }
        public string Pick_Up { get { return "Pick Up"; } }
        public string Picked_Up { get { return "Picked Up"; } }
        public string Pickup { get { return "Pickup"; } }
        public string PIN_change_was_successful { get { return "PIN change was successful"; } }
        /// <summary>
        /// The \n puts the confirmation question on its own line after the instruction.
        /// </summary>
        public string PIN_Reset_Confirmation { get { return "This will send a PIN reset link to your registered email or mobile. Please follow the instructions to create a new PIN.\nDo you wish to proceed?"; } }
        public string Pin_validation_failed_offline_mode { get { return "PIN validation has failed in Offline Mode."; } }
        public string Please_log_in_with_the_PIN_that_you_last_used_on_this_device { get { return "Please log in with the PIN that you last used on this device."; } }
        public string Please_Call_the_Number_below_and_quote_the_details { get { return "Please Call the Number below and quote the details"; } }
        public string Please_Confirm_the_No_Job { get { return "Please Confirm the 'No Job'"; } }
        /// <summary>
        /// Both confirmation prompts end in a colon right after a \n line, with no trailing space.
        /// A countdown value appended directly follows the colon without a gap, so the caller adds
        /// any spacing.
        /// </summary>
        public string Please_confirm_you_are_On_Duty_n_Time_before_going_Off_Duty { get { return "Please confirm you are On Duty\nTime before going Off Duty:"; } }
        public string Please_confirm_your_plot_n_Time_before_deplot { get { return "Please confirm your plot\nTime before deplot:"; } }
        public string Please_contact_your_Dispatch_Provider_for_these_details { get { return "Please contact your Dispatch Provider for these details."; } }
        public string Please_enter_a_Vehicle_Name_or_Area_Number { get { return "Please enter a Vehicle Name or an Area Number."; } }
        public string Please_enter_the_current_odometer_reading { get { return "Please enter the current odometer reading."; } }
        public string Please_grant_location_access { get { return "Please grant location access to access the available dispatch systems in your area"; } }
        /// <summary>
        /// One slot. Formatting with "A" gives "Please leave A", the same wording as the second
        /// line of Cannot_plot_x_currently_n_Please_leave_x.
        /// </summary>
        public string Please_leave_x { get { return "Please leave {0}"; } }
        public string Please_let_the_customer_sign_the_printed_receipt_and_validate_it_against_the_signature_on_the_card { get { return "Please let the customer sign the printed receipt and validate it against the signature on the card."; } }
        public string Please_proceed_to_the_payment_page_before_attempting_to_make_a_payment { get { return "Please proceed to the payment page before attempting to make a payment."; } }
        /// <summary>
        /// The two disclaimer prompts differ only in the space and \n after "accept", which breaks
        /// this variant into two lines; the other stays on one.
        /// </summary>
        public string Please_read_and_accept_nthe_disclaimer_to_continue { get { return "Please read and accept \nthe disclaimer to continue"; } }
        public string Please_read_and_accept_the_disclaimer_to_continue { get { return "Please read and accept the disclaimer to continue"; } }
        public string Please_read_and_accept_the_terms_and_conditions_to_continue { get { return "Please read and accept the terms & conditions to continue"; } }
        /// <summary>
        /// Ends with a space so an account identifier can be appended.
        /// Please_use_a_valid_card_for_account and Please_update_to_version below follow the same
        /// pattern.
        /// </summary>
        public string Please_swipe_or_enter_a_valid_card_for_Account { get { return "Please swipe or enter a valid card for Account "; } }
        public string Please_Taxi_To_The_Main_Rank { get { return "Please Taxi to the Main Rank"; } }
        public string Please_Taxi_To_The_Feeder_Rank { get { return "Please Taxi to the Feeder Rank"; } }
        public string Login_With_Meter { get { return "Please swipe your card on the meter to logon."; } }
        public string Please_update_to_version { get { return "Please update to version "; } }
        public string Please_use_a_valid_card_for_account { get { return "Please use a valid card for account "; } }
        public string Plot { get { return "Plot"; } }
        public string Plot_Confirmation_Timer_Expired { get { return "Plot Confirmation Timer Expired"; } }
        public string Plot_Penalty { get { return "Plot Penalty"; } }
        public string Plot_Unavailable { get { return "Plot Unavailable"; } }
        public string Plot_Unavailable_on_External_Trip { get { return "Plot Unavailable on External Trip"; } }
        public string Plotted_Vehicles { get { return "Plotted Vehicles"; } }
        /// <summary>
        /// The first slot is where the new plot position would be and the second is the area whose
        /// plot is lost. Formatting with "A" and "B" gives "...a plot position in A, but you will
        /// lose your current plot in B.".
        /// </summary>
        public string Plotting_will_give_your { get { return "Plotting will give you a plot position in {0}, but you will lose your current plot in {1}."; } }
        public string Points { get { return "Points"; } }
        public string Port { get { return "Port"; } }
        /// <summary>
        /// Two slots separated by one space after the word "Position". Formatting with "3" and "A"
        /// gives "Position 3 A".
        /// </summary>
        public string Position_n { get { return "Position {0} {1}"; } }
        /// <summary>
        /// The first slot is the previous reading and the second the current one, inside
        /// \n-separated lines. The text names the Back and Continue buttons, matching the Back and
        /// Continue members, so renaming those buttons makes this prompt out of date.
        /// </summary>
        public string Possible_invalid_odometer_reading { get { return "Possible Invalid Odometer Reading.\n\nPrevious reading was: {0}. \nPress Back to re-enter or \nPress Continue to save the current reading ({1})."; } }
        public string Press_button_in_the_topright_corner_to_activate { get { return "Press button in the top-right corner to activate"; } }
        public string Press_the_button_in_the_topright_corner_of_the_screen_to_activate_silent_alarm { get { return "Press the button in the top-right corner of the screen to activate silent alarm"; } }
        public string Present { get { return "Present"; } }
        public string Previous { get { return "Previous"; } }
        public string Price { get { return "Price"; } }
        public string Primary_Fleet { get { return "Primary Fleet:"; } }
        public string Print { get { return "Print"; } }
        public string Printing { get { return "Printing..."; } }
        public string Print_Job_Sheet { get { return "Print Job Sheet"; } }
        /// <summary>
        /// The member is named Print_Summary_Report but returns "Print Summary".
        /// </summary>
        public string Print_Summary_Report { get { return "Print Summary"; } }
        public string Points_Plot { get { return "Points Plot"; } }
        /// <summary>
        /// Ends with ": " so the forward-plot detail is appended directly.
        /// </summary>
        public string Priority_Forward_Plot { get { return "Priority Forward Plot: "; } }
        public string Product_Abbreviation { get { return "P"; } }
        public string Promotion { get { return "Promotion"; } }
        public string Promotion_Code { get { return "Promotion Code"; } }
        public string Promotion_code_is_invalid { get { return "Promotion code is invalid"; } }
        public string Promotion_requires_user_email { get { return "Promotion requires user email"; } }
        public string Promotion_Short { get { return "Promo"; } }
        public string property { get { return "property"; } }
        public string Query { get { return "Query"; } }
        public string Question { get { return "Question"; } }
        public string Rank { get { return "Rank"; } }
        public string Rank_Abbr { get { return "R"; } }
        public string Rank_Forward_Plot_not_allowed { get { return "Rank Forward Plot not allowed"; } }
        public string RCCI { get { return "RCCI"; } }
        /// <summary>
        /// One slot, for the passenger type. Formatting with "X" gives "Received Amount from X".
        /// </summary>
        public string Received_Amount_From_PassengerType { get { return "Received Amount from {0}"; } }
        public string Received_Fare { get { return "Received Fare"; } }
        /// <summary>
        /// Two slots separated by a space inside the sentence. Formatting with "X" and "Y" gives
        /// "You have received a Short Job Reward Plot in X Y.".
        /// </summary>
        public string Received_Short_Job_Reward_In_Area_Rank { get { return "You have received a Short Job Reward Plot in {0} {1}."; } }
        public string Refresh { get { return "Refresh"; } }
        /// <summary>
        /// Named for a reject penalty but returns only "Penalty: ", a prefix for a value appended
        /// after it.
        /// </summary>
        public string Reject_Penalty { get { return "Penalty: "; } }
        public string Rejected_Trips { get { return "Rejected Trips"; } }
        public string Remainder { get { return "Remainder"; } }
        public string Remainder_Due { get { return "Remainder Due"; } }
        public string Remove { get { return "Remove"; } }
        public string Remove_Account { get { return "Remove Account"; } }
        public string Remove_Booking_Account { get { return "Remove Booking Account"; } }
        public string Remove_Card { get { return "Remove Card"; } }
        public string Remove_Forward_Plot { get { return "Remove Forward Plot"; } }
        public string Remove_Forward_Plot_or_Go_Off_Duty { get { return "Remove Forward Plot or Go Off Duty?"; } }
        public string Remove_Payment_Method { get { return "Remove Payment Method"; } }
        public string Remove_Plot { get { return "Remove Plot"; } }
        public string Remove_Plot_or_Go_Off_Duty { get { return "Remove Plot or Go Off Duty?"; } }
        /// <summary>
        /// Returns a zero-length literal and is not virtual, so a derived class cannot supply this
        /// text through override.
        /// </summary>
        public string Remove_Plot_Additional_Instructions { get { return ""; } }
        public string Remove_PreAuth_Card { get { return "Remove Pre-Auth Card"; } }
        public string Remove_PreAuthenticated_Credit_Card { get { return "Remove Pre-Authenticated Credit Card?"; } }
        public string Remove_Promotion { get { return "Remove Promotion"; } }
        public string Remove_Split_Payments { get { return "Remove Split Payments"; } }
        public string Remove_Splits { get { return "Remove Splits"; } }
        public string Request { get { return "Request"; } }
        public string Request_Area_Status { get { return "Request Area Status"; } }
        public string Request_Car_Status { get { return "Request Car Status"; } }
        public string Request_Permission { get { return "Request Permission"; } }
        public string Request_Permissions { get { return "Request Permissions"; } }
        public string Request_trip { get { return "Request trip"; } }
        /// <summary>
        /// Has both a leading and a trailing space, so it can sit between two values with no extra
        /// padding. "A" + Requesting_Trips + "B" gives "A Requesting Trips: B".
        /// </summary>
        public string Requesting_Trips { get { return " Requesting Trips: "; } }
        public string Requested { get { return "Requested: "; } }
        public string Requested_Arrival { get { return "Requested Arrival"; } }
        public string Requested_Pickup { get { return "Requested Pickup"; } }
        public string Resend_Verification_Code { get { return "Resend Verification Code"; } }
        public string Reset { get { return "Reset"; } }
        public string Reset_All { get { return "Reset All"; } }
        public string Reset_All_Configuration_Modules { get { return "Reset All Configuration Modules"; } }
        public string Reset_All_Modules { get { return "Reset All Modules"; } }
        public string Reset_Bluetooth { get { return "Reset Bluetooth"; } }
        public string Reset_Bluetooth_Message { get { return "Your device Bluetooth has been reset. Please wait for the Bluetooth devices to get reconnected."; } }
        public string Reset_Configuration_Module { get { return "Reset Configuration Module:"; } }
        public string Reset_Driver_PIN_request_failed { get { return "Reset Driver PIN request failed"; } }
        public string Reset_Driver_PIN_request_was_sent_successfully { get { return "Reset Driver PIN request was sent successfully"; } }
        public string Reset_PIN { get { return "Reset PIN"; } }
        public string Resume { get { return "Resume"; } }
        public string Retrieve_Account { get { return "Retrieve Account"; } }
        public string Retrieve_Account_Details { get { return "Retrieve Account Details"; } }
        /// <summary>
        /// Ends with an opening single quote, so the caller appends the value that could not be
        /// parsed and its own closing quote. RetrieveConfigSets_unhandled_exception ends with ": "
        /// so exception text follows directly.
        /// </summary>
        public string RetrieveConfigSets_Could_not_parse { get { return "RetrieveConfigSets: Could not parse '"; } }
        public string RetrieveConfigSets_unhandled_exception { get { return "RetrieveConfigSets: unhandled exception: "; } }
        public string Retrieve_Trip_Details { get { return "Retrieve Trip Details"; } }
        public string Retrieve_Trip_Details_In_Progress { get { return "Retrieving Trip Details..."; } }
        public string Retrieve_Shift_Details_Instructions { get { return "Please wait while shift details are retrieved from the meter."; } }
        /// <summary>
        /// The text names the "Try Again" and "Log Off" buttons, which are the texts of Try_Again
        /// and Log_Off, so those labels and this message must stay in step.
        /// </summary>
        public string Retrieve_Shift_Details_Failed { get { return "Meter shift details retrieval failed. Please check meter connection and press Try Again to retry. Selecting Log Off cancels meter shift details retrieval."; } }
        public string Retrieving_Shift_Details { get { return "Retrieving Shift Details..."; } }
        public string Return_to_boundary_charge_has_started { get { return "Return to boundary charge has started"; } }
        public string Return_to_boundary_charge_has_been_cleared { get { return "Return to boundary charge has been cleared"; } }
        public string Reversal { get { return "Reversal"; } }
        public string Reversal_Failed { get { return "Reversal Failed"; } }
        public string Reverse_Payment { get { return "Reverse Payment"; } }
        public string Roster_Abbreviation { get { return "R"; } }
        public string Save_Defect_Report { get { return "Save Defect Report"; } }
        /// <summary>
        /// SaveDriverSettings and SaveMessageHistory_No_DriverNumber read like log prefixes, in the
        /// form "Name: detail", rather than driver-facing wording.
        /// </summary>
        public string SaveDriverSettings { get { return "SaveDriverSettings: "; } }
        public string SaveMessageHistory_No_DriverNumber { get { return "SaveMessageHistory: No DriverNumber"; } }
        public string Save_Signature { get { return "Save Signature"; } }
        public string In_alarm_test_mode { get { return "In alarm test mode"; } }
        public string Test_alarm_detected { get { return "Test alarm detected"; } }
        /// <summary>
        /// One slot for the seconds left. Formatting with 20 gives "...This test mode ends in 20
        /// seconds.".
        /// </summary>
        public string seconds_left_alarm_detected_in_test_mode { get { return "Alarm has been detected but has not been sent. This test mode ends in {0} seconds."; } }
        public string Security_code_is_required { get { return "Securiy code is required."; } }
        /// <summary>
        /// Trailing space so the thing to select can be appended. Appending "Area" gives "Select
        /// Area", the same text as Select_Area.
        /// </summary>
        public string Select { get { return "Select "; } }
        public string Select_an_area_on_the_map_to_plot { get { return "Select an area on the map to plot."; } }
        public string Select_Area { get { return "Select Area"; } }
        public string Select_Dispatch_System { get { return "Select Dispatch System"; } }
        public string Retrieving_dispatch_systems_list_Please_wait { get { return "Retrieving dispatch systems list.\nPlease wait."; } }
        public string Select_Job_Leg { get { return "Select Job Leg"; } }
        public string Select_Meter_Tariff { get { return "Select Meter Tariff"; } }
        public string Select_Passengers { get { return "Select Passengers"; } }
        public string Send { get { return "Send"; } }
        public string Send_Message { get { return "Send Message"; } }
        public string Send_Vehicle_Report { get { return "Send Vehicle Report"; } }
        public string Sending_PIN_change_request { get { return "Sending PIN change request..."; } }
        public string Service_Abbreviation { get { return "S"; } }
        public string Set_Active { get { return "Set Active"; } }
        public string Set_Fare { get { return "Set Fare"; } }
        public string Set_Price { get { return "Set Price"; } }
        /// <summary>
        /// One slot, for the area. Formatting with "A" gives "Setting Driver Destination is not
        /// allowed for area A".
        /// </summary>
        public string Setting_Driver_Destination_is_not_allowed_for_area_x { get { return "Setting Driver Destination is not allowed for area {0}"; } }
        public string Settings { get { return "Settings"; } }
        /// <summary>
        /// Short tab captions. Settings_Driver_Tab returns the same text as Driver, but as its own
        /// literal, so either can change without affecting the other.
        /// </summary>
        public string Settings_Information_Tab { get { return "Info"; } }
        public string Settings_Driver_Tab { get { return "Driver"; } }
        public string Settings_Vehicle_Tab { get { return "Vehicle"; } }
        public string Settings_Modules_Tab { get { return "Modules"; } }
        public string Settlement_Driver { get { return "Settlement Driver"; } }
        public string Settlement_Owner { get { return "Settlement Owner"; } }
        public string Setup { get { return "Setup"; } }
        public string Shift { get { return "Shift"; } }
        public string Shift_Details { get { return "Shift Details"; } }
        public string Show_Advance { get { return "Show Advance"; } }
        public string Show_Advance_Bookings { get { return "Show Advance Bookings"; } }
        public string Show_Area { get { return "Show Area"; } }
        public string Show_Cover { get { return "Show Cover"; } }
        public string Show_Cover_Jobs { get { return "Show Cover Jobs"; } }
        public string Show_Fare_Calc { get { return "Show Fare Calc"; } }
        public string Show_Meter { get { return "Show Meter"; } }
        public string Show_Statistics_for_Area { get { return "Show Statistics for Area: "; } }
        public string Show_Stats_for_Area { get { return "Show Stats for Area: "; } }
        /// <summary>
        /// The four spaces before the X are part of the literal and set the gap on screen. Trimming
        /// the string would join "Here" and "X".
        /// </summary>
        public string Sign_Here { get { return "Please Sign Here    X"; } }
        public string Signature_Validation { get { return "Signature Validation"; } }
        public string Silent_Alarm { get { return "Silent Alarm"; } }
        public string Softmeter_Report { get { return "Softmeter Report"; } }
        public string Softmeter_Tunnel_Entry_Message { get { return "As we enter this tunnel, our GPS signal will be temporarily lost. Your fare will be adjusted for distance traveled and toll fees upon tunnel exit."; } }
        public string Soon_To_Clear { get { return "Soon To Clear"; } }
        public string Sorry_too_slow { get { return "Sorry, too slow!"; } }
        public string BELBENIA_Payments_Split_Instructions { get { return "Please collect payments from the following passengers and enter how much was actually received"; } }
        public string Space { get { return "Space"; } }
        /// <summary>
        /// Special_Extras and Special_Extras_Set are virtual. Special_Extras_None reads the
        /// non-virtual None, so it gives "None" unless a derived class overrides
        /// Special_Extras_None itself.
        /// </summary>
        public virtual string Special_Extras { get { return "Special Extras"; } }
        public virtual string Special_Extras_None { get { return None; } }
        /// <summary>
        /// One slot before "Set". Formatting with "X" gives "X Set".
        /// </summary>
        public virtual string Special_Extras_Set { get { return "{0} Set"; } }
        public string Split_Bill { get { return "Split Bill"; } }
        public string Split_Payment { get { return "Split Payment"; } }
        public string Start { get { return "Start"; } }
        public string Start_Card_Payment { get { return "Start Card Payment"; } }
        public string Start_Meter { get { return "Start Meter"; } }
        public string Start_Remote_Assistance { get { return "Start Remote Assistance"; } }

        public string Statistics { get { return "Statistics"; } }
        public string Stats { get { return "Stats"; } }
        public string Stats_for_Area { get { return "Stats for Area "; } }
        public string Status { get { return "Status"; } }
        /// <summary>
        /// Returns "STC", the same text as the short form of TotalSoonToClearPlotted, but the two
        /// are independent literals.
        /// </summary>
        public string STC { get { return "STC"; } }
        public string Stop { get { return "Stop"; } }
        /// <summary>
        /// Two slots, the current stop and the total. Formatting with 2 and 5 gives "Stop 2 out of
        /// 5".
        /// </summary>
        public string Stop_n_out_of_n { get { return "Stop {0} out of {1}"; } }
        public string Stopping_Driver_app { get { return "Stopping Driver App"; } }
        public string Street_Hail { get { return "Street Hail"; } }
        public string Street_Hail_Onboard { get { return "Street Hail Onboard"; } }
        public string Street_Hail_Timer_Expired { get { return "Street Hail Timer Expired"; } }
        public string Street_Hail_Timer_has_expired { get { return "Street Hail Timer has expired.You will now lose your plot position and your vacant time will be reset"; } }
        public string Street_Hails { get { return "Street Hails"; } }
        public string Subsidy { get { return "Subsidy"; } }
        public string Subtotal { get { return "Subtotal"; } }
        public string Supported_Devices { get { return "Supported Devices"; } }
        public string Supported_Fleets { get { return "Supported Fleets:"; } }
        public string Swipe_Card { get { return "Swipe Card"; } }
        public string Tap_For_Conditions { get { return "tap for conditions"; } }
        public string Tariff { get { return "Tariff"; } }
        /// <summary>
        /// Virtual. The later non-virtual Tax returns the same "Tax", so overriding
        /// Tax_Abbreviation changes only the abbreviated places.
        /// </summary>
        public virtual string Tax_Abbreviation { get { return "Tax"; } }
        public string Taximeter_is_off_Please_press_Perform_button_to_finalize_booking { get { return "Taximeter is off. Please press Perform button to finalize booking"; } }
        public string Terms_Conditions { get { return "Terms & Conditions"; } }
        public string Terms_And_Conditions { get { return "Terms And Conditions"; } }
        /// <summary>
        /// Lower-case "test" with four trailing spaces, unlike TEST near the top. The padding is
        /// part of the value and is lost if the string is trimmed.
        /// </summary>
        public string test { get { return "test    "; } }
        public string Test_Alarm { get { return "Test Alarm"; } }
        public string The_Driver_App_needs_the_following_permissions_to_work_correctly { get { return "The Driver App needs the following permissions to work correctly."; } }
        /// <summary>
        /// The two malfunction warnings differ only in naming the Meter Off button. Each has \n\n
        /// before the question, which leaves a blank line.
        /// </summary>
        public string The_onscreen_meter_button_should_only_be_used_if_the_meter_is_malfunctioningnnDo_you_wish_to_continue { get { return "The on-screen meter button should only be used if the meter is malfunctioning.\n\nDo you wish to continue?"; } }
        public string The_onscreen_Meter_Off_button_should_only_be_used_if_the_meter_is_malfunctioningnnDo_you_wish_to_continue { get { return "The on-screen Meter Off button should only be used if the meter is malfunctioning.\n\nDo you wish to continue?"; } }
        public string This_card_has_to_be_processed_as_an_account { get { return "This card has to be processed as an account!"; } }
        public string This_cover_job_was_accepted_by_another_taxi { get { return "This cover job was accepted by another taxi."; } }
        public string This_is_the_first_trip_locationnPlease_start_the_taximeter { get { return "This is the first trip location.\nPlease start the taximeter"; } }
        public string This_is_the_last_trip_locationnPlease_clear_the_taximeter { get { return "This is the last trip location.\nPlease clear the taximeter"; } }
        public string This_will_permanently_remove_the_account_from_this_booking { get { return "This will permanently remove the account from this booking"; } }
        public string Time { get { return "Time"; } }
        public string Time_Available { get { return "Time Available"; } }
        public string TIME_OFF { get { return "TIME OFF"; } }
        public string Tip { get { return "Tip"; } }
        public string Tip_Short { get { return "Tip"; } }
        public string Tips { get { return "Tips"; } }
        public string To { get { return "To"; } }
        public string To_Car { get { return "To Car"; } }
        public string To_plot_into_a_new_area { get { return "To plot into a new area, select it on the map."; } }
        /// <summary>
        /// Like the other stats-screen prompts, this reads GlobalState.IsPhone on each access. On a
        /// phone it returns the shorter "Select an area to plot."; otherwise it gives the
        /// list-based sentence.
        /// </summary>
        public string To_plot_into_a_new_area_stats { get { return GlobalState.IsPhone ? "Select an area to plot." : "To plot into a new area, select it in the list."; } }
        public string To_plot_into_an_area { get { return "To plot into an area, select it on the map."; } }
        public string To_plot_into_an_area_stats { get { return GlobalState.IsPhone ? "Select an area to plot." : "To plot into an area, select it in the list."; } }
        public string Tolls { get { return "Tolls"; } }

        /// <summary>
        /// Virtual and returns "Edit Tolls". A derived class can change it to a view-only wording
        /// without touching Tolls or Toll_Charge.
        /// </summary>
        public virtual string Tolls_edit_or_show { get { return "Edit Tolls"; } }

        public string Toll_Charge { get { return "Toll Charge"; } }
        /// <summary>
        /// Uses named tokens {Price} and {GantryName}, not numeric indices. The caller must replace
        /// them by name, for example with string.Replace. Passing this string to string.Format
        /// raises FormatException, because composite formatting only accepts numeric indices.
        /// </summary>
        public string Toll_charge_of_x_added_for_gantry { get { return "Toll charge of {Price} added for {GantryName}"; } }
        /// <summary>
        /// Same named tokens as the added-toll text; the two messages differ only in "added" and
        /// "removed".
        /// </summary>
        public string Toll_charge_of_x_removed_for_gantry { get { return "Toll charge of {Price} removed for {GantryName}"; } }
        public string Total { get { return "Total"; } }
        public string Total_Amount_Due { get { return "Total Amount Due"; } }
        public string Total_Expenses { get { return "Total Expenses"; } }
        public string Total_Extras { get { return "Total Extras"; } }
        public string Total_lifetime_income { get { return "Total lifetime income"; } }
        public string Total_lifetime_metered_fare { get { return "Total lifetime metered fare"; } }
        public string Total_lifetime_tolls { get { return "Total lifetime tolls"; } }
        public string Total_lifetime_levies { get { return "Total lifetime levies"; } }
        public string Total_lifetime_tips { get { return "Total lifetime tips"; } }
        public string Total_lifetime_tax { get { return "Total lifetime tax"; } }
        /// <summary>
        /// The member names say milage but the texts say "distance"; screens get the distance
        /// wording.
        /// </summary>
        public string Total_lifetime_shift_milage { get { return "Total lifetime shift distance"; } }
        public string Total_lifetime_shift_paid_milage { get { return "Total lifetime shift paid distance"; } }
        public string Total_lifetime_number_of_trips { get { return "Total lifetime number of trips"; } }
        public string Total_non_cash { get { return "Total non cash"; } }
        public string Total_Trips { get { return "Total Trips"; } }
        public string Transaction_Cancelled { get { return "Transaction Cancelled"; } }
        public string Trip { get { return "Trip"; } }
        /// <summary>
        /// Short trip-number label "Tripnr". TripNumberShort is the only member with this text.
        /// </summary>
        public string TripNumberShort { get { return "Tripnr"; } }
        /// <summary>
        /// Ends with a space so a duration or count can follow. Appending "5 min" gives "Trip
        /// details will display in 5 min".
        /// </summary>
        public string Trip_details_will_display_in { get { return "Trip details will display in "; } }
        public string Trip_Dist_m { get { return "Trip Dist (m): "; } }

        /// <summary>
        /// Virtual. A derived language can rename the finish action without changing End or
        /// End_Of_Trip, which stay fixed.
        /// </summary>
        public virtual string Finish
        {
            get { return "Finish"; }
        }

        public string Trip_Has_Been_Cancelled { get { return "Trip has been cancelled."; } }
        public string Trip_Has_Been_Modified { get { return "Trip has been modified."; } }
        public string Trip_History { get { return "Trip History"; } }
        public string Trip_Issues { get { return "Trip Issues"; } }
        /// <summary>
        /// Trip_Offer and Trip_offer differ only in the case of one letter, in both name and text,
        /// so they are two separate members.
        /// </summary>
        public string Trip_Offer { get { return "Trip Offer"; } }
        public string Trip_offer { get { return "Trip offer"; } }
        public string Trip_Onboard_Unable_to_request_trips { get { return "Trip Onboard. Unable to request trips."; } }
        public string Trip_Rejected { get { return "Trip Rejected"; } }
        public string Trips { get { return "Trips"; } }
        public string Try_Again { get { return "Try Again"; } }
        /// <summary>
        /// One slot for the queue position. Formatting with 3 gives "Position 3".
        /// </summary>
        public string TTS_Queue_Position_Update { get { return "Position {0}"; } }
        /// <summary>
        /// Returns the same text as You_have_rejected_a_job further down, as a separate literal.
        /// </summary>
        public string TTS_You_have_rejected_a_job { get { return "You have rejected a job."; } }
        public string Unable_to_forward_plot_into { get { return "Unable to forward plot into {0}"; } }
        public string Unable_to_log_into_payment_service { get { return "Unable to log into payment service: "; } }
        public string Unable_to_plot_into { get { return "Unable to plot into {0}"; } }
        public string Unable_to_reach_verification_service { get { return "Unable to reach verification service"; } }
        public string Unable_to_resolve { get { return "Unable to resolve "; } }
        public string Unable_to_validate_promotion_code { get { return "Unable to validate promotion code"; } }
        public string Units { get { return "Units"; } }
        /// <summary>
        /// The slot comes first, as the subject. Formatting with "X" gives "X is not a known Asset
        /// Id at the base.".
        /// </summary>
        public string Unknown_Asset_Id { get { return "{0} is not a known Asset Id at the base."; } }
        /// <summary>
        /// The square brackets are literal, so this text appears as shown wherever a trip number is
        /// missing.
        /// </summary>
        public string Unknown_Trip { get { return "[Unknown Trip #]"; } }
        public string Unspecified_account_error { get { return "Unspecified account error"; } }
        public string Unspecified_missing_fields { get { return "Unspecified missing fields"; } }
        public string Update_Modules { get { return "Update Modules"; } }
        public string Uptime { get { return "Uptime"; } }
        public string Use_Active_Trips_button_to_see_your_next_scheduled_trips { get { return "Use Active Trips button to see your next scheduled trips"; } }
        /// <summary>
        /// One slot for the point count, and \n before the question. Formatting with 50 gives "You
        /// have enough Driver Points (50) to use for a Priority Plot." and the question on the next
        /// line.
        /// </summary>
        public string Use_Driver_Points_For_Plot { get { return "You have enough Driver Points ({0}) to use for a Priority Plot.\nWould you like to use them now?"; } }
        public string Username { get { return "Username"; } }
        public string User_Email { get { return "User Email"; } }
        public string User_Email_has_incorrect_format { get { return "User Email has incorrect format"; } }
        public string Vacant { get { return "Vacant"; } }
        public string Validate_Account { get { return "Validate Account"; } }
        /// <summary>
        /// Returns "Validate Security Code", the same text as Validate_Security_Code, not wording
        /// about pre-authorised cards.
        /// </summary>
        public string Validate_PreAuth_Card { get { return "Validate Security Code"; } }
        public string Validate_Security_Code { get { return "Validate Security Code"; } }
        public string Validating_Promotion { get { return "Validating Promotion..."; } }
        public string value { get { return "value"; } }
        public string Vehicle { get { return "Vehicle"; } }
        public string Vehicle_Id { get { return "Vehicle Id"; } }
        public string Vehicle_Voltage { get { return "Vehicle Voltage"; } }
        public string Verify { get { return "Verify"; } }
        public string Verification_Code { get { return "Verification Code"; } }
        public string Verified { get { return "Verified"; } }
        public string Version { get { return "Version"; } }
        public string View { get { return "View"; } }
        /// <summary>
        /// Starts with a space so it can follow a name directly. "Payments" plus View_Model gives
        /// "Payments View Model".
        /// </summary>
        public string View_Model { get { return " View Model"; } }
        public string Waiting_for_connection { get { return "Waiting for connection"; } }
        /// <summary>
        /// Reads GlobalState.IsPhone on each access, like Driver_Portal, and drops the word
        /// "please" on phones. Waiting_on_Operator_short below is a fixed literal and does not
        /// check the device.
        /// </summary>
        public string Waiting_on_Operator { get { return GlobalState.IsPhone ? "Operator busy with other drivers, standby" : "Operator busy with other drivers, please standby"; } }
        public string Waiting_on_Operator_short { get { return "Operator busy, please standby"; } }
        public string Voice_Referral { get { return "Voice Referral"; } }
        public string Voip_Calling { get { return "Calling"; } }
        /// <summary>
        /// Voip_Connected and Voip_Disconnected repeat the texts of Connected and Disconnected as
        /// separate literals, so call status and device status can be reworded apart.
        /// </summary>
        public string Voip_Connected { get { return "Connected"; } }
        public string Voip_Deregistering { get { return "Deregistering"; } }
        public string Voip_Disconnected { get { return "Disconnected"; } }
        public string Voip_Start_Registering { get { return "Start Registering"; } }
        public string Voip_Registered { get { return "Registered"; } }
        public string Voip_Registering { get { return "Registering"; } }
        /// <summary>
        /// Both microphone labels split over two lines with \n, so the button shows the state under
        /// the word "Microphone".
        /// </summary>
        public string Voip_Microphone_Muted { get { return "Microphone\nMuted"; } }
        public string Voip_Microphone_On { get { return "Microphone\nOn";  } }
        public string Wait_Start { get { return "Wait Start"; } }
        public string Wait_Stop { get { return "Wait Stop"; } }
        public string Waiting_Time_Started { get { return "Waiting Time Started"; } }
        public string Waiting_Time_Stopped { get { return "Waiting Time Stopped"; } }
        public string Warning { get { return "Warning"; } }
        public string Warning_If_you_continue_you_will_lose_your_current_plot { get { return "Warning: If you continue, you will lose your current plot in {0}, but you will continue to receive GPS trips."; } }
        public string Warning_Setting_meter_fare_will_Deplot_and_make_you_unavailable_for_GPS_work { get { return "Warning: Setting meter fare will Deplot and make you unavailable for GPS work"; } }
        public string Warning_Setting_meter_fare_will_make_you_unavailable_for_GPS_work { get { return "Warning: Setting meter fare will make you unavailable for GPS work"; } }
        public string We_have_detected_a_fake_GPS_provider_nPlease_disable_the_fake_GPS_provider_to_resume_work { get { return "We have detected a fake GPS provider. \nPlease disable the fake GPS provider to resume work."; } }
        public string Web_API_Url_is_not_configured { get { return "Web API Url is not configured"; } }
        public string What_is_wrong_with_the_Car { get { return "What is wrong with the Car ?"; } }
        /// <summary>
        /// Two slots: the area the car is wide of, then the time before deplot. Formatting with "A"
        /// and "30s" gives "Wide of A. Deplot in 30s.".
        /// </summary>
        public string Wide_Deplot { get { return "Wide of {0}. Deplot in {1}."; } }
        public string WideOfPlotRestriction { get { return "Wide of Plot Restriction"; } }
        /// <summary>
        /// Spaces at both ends so it can sit between two pieces. "A" + this + "area" gives "A will
        /// give you a plot position in this area".
        /// </summary>
        public string will_give_you_a_plot_position_in_this { get { return " will give you a plot position in this "; } }
        public string Working_Conditions { get { return "Working Conditions: "; } }
        /// <summary>
        /// Leading space so it can follow a label directly. Priority_Forward_Plot does not need it,
        /// because it ends with ": ".
        /// </summary>
        public string With_Priority { get { return " with Priority"; } }
        /// <summary>
        /// One slot before a spaced question mark. Formatting with "$5.00" gives "Would you like to
        /// Reverse this payment for $5.00 ?".
        /// </summary>
        public string Would_you_like_to_Reverse_this_payment_for { get { return "Would you like to Reverse this payment for {0} ?"; } }
        public string Would_you_like_to_Run_End_of_Shift_Reconciliation_on_the_Payment_Terminal_Now { get { return "Would you like to Run End of Shift Reconciliation on the Payment Terminal Now ?"; } }
        public string Would_you_like_to_stop_waiting_for_a_connection { get { return "Would you like to stop waiting for a connection ?"; } }
        public string Would_you_like_to_stop_waiting_for_the_operator { get { return "Would you like to stop waiting for the operator?"; } }
        public string Wrong_Address { get { return "Wrong Address"; } }
        /// <summary>
        /// One slot, then \n. Formatting with "A" gives "A plot time expired" on one line and "You
        /// have been deplotted" on the next.
        /// </summary>
        public string x_plot_time_expired_nYou_have_been_deplotted { get { return "{0} plot time expired\nYou have been deplotted"; } }
        public string Yes { get { return "Yes"; } }
        public string You_are_not_eligable_for_this_job_at_this_time { get { return "You are not eligible for this job at this time."; } }
        public string You_are_now_Off_Duty { get { return "You are now Off Duty"; } }
        public string You_are_currently_on_a_hail { get { return "You are currently on a hail"; } }
        public string You_are_on_a_trip { get { return "You are on a trip."; } }
        public string You_are_on_penalty { get { return "You are on penalty."; } }
        public string You_cannot_logon_until_x_is_connected { get { return "You cannot logon until {0} is connected"; } }
        /// <summary>
        /// The slot names the thing that blocks rank plotting. Formatting with "X" gives "You
        /// cannot rank plot with a X set". You_cannot_set_a_x_when_rank_plotted is the reverse case
        /// and takes the same kind of argument.
        /// </summary>
        public string You_cannot_rank_plot_with_a_x_set { get { return "You cannot rank plot with a {0} set"; } }
        public string You_cannot_replot_back_into_the_same_Soon_To_Clear_Area_until_the_Soon_To_Clear_Time_has_finished { get { return "You cannot re-plot back into the same Soon To Clear Area until the Soon To Clear Time has finished."; } }
        public string You_cannot_set_a_x_when_rank_plotted { get { return "You cannot set a {0} when rank plotted"; } }
        public string You_do_not_have_enough_driver_points_to_view_Advance_Bookings_list { get { return "You do not have enough driver points to view Advance Bookings list"; } }
        public string You_do_not_presently_have_any_active_trips { get { return "You do not presently have any active trips."; } }
        public string You_do_not_presently_have_any_active_tripsnnGo_On_Duty_to_be_offered_trips { get { return "You do not presently have any active trips.\n\nGo On Duty to be offered trips."; } }
        public string You_have_a_meter_connected { get { return "You have a meter connected"; } }
        public string You_have_all_needed_permissions { get { return "You have all needed permissions."; } }
        public string You_have_accepted_a_job { get { return "You have accepted a job."; } }
        public string You_have_been_deplotted { get { return "You have been deplotted"; } }
        public string You_have_been_inhibited_Please_contact_a_manager { get { return "You have been inhibited. Please contact a manager."; } }
        /// <summary>
        /// Two slots: the area, then the minutes left to return. Formatting with "A" and 10 gives
        /// "...Short Trip Reward Plot in A. Return to this area within 10 minutes to claim the
        /// reward plot automatically.".
        /// </summary>
        public string You_have_received_a_Short_Trip_Reward_Plot { get { return "You have received a Short Trip Reward Plot in {0}. Return to this area within {1} minutes to claim the reward plot automatically."; } }
        public string You_have_rejected_a_job { get { return "You have rejected a job."; } }
        public string You_have_used_up_your_verification_attempts_Please_use_another_form_of_payment { get { return "You have used up your verification attempts. Please use another form of payment."; } }
        /// <summary>
        /// One slot for seconds. Formatting with 15 gives "You have 15 seconds to accept".
        /// </summary>
        public string You_have_n_seconds_to_accept { get { return "You have {0} seconds to accept"; } }
        /// <summary>
        /// Two slots, minutes then seconds, with the word "minute" fixed in the singular.
        /// Formatting with 1 and 30 gives "You have 1 minute 30 seconds to accept".
        /// </summary>
        public string You_have_x_minute_n_seconds_to_accept { get { return "You have {0} minute {1} seconds to accept"; } }
        public string You_must_be_on_a_job_to_add_a_payment_card { get { return "You must be on a job to add a payment card."; } }
        public string You_must_go_On_Duty_to_view_available_trips { get { return "You must go On Duty to view available trips."; } }
        public string You_will_be_prompted_to_install_it_when_the_download_is_complete { get { return "You will be prompted to install it."; } }
        public string You_will_not_be_able_to_reverify_the_account_if_you_continue { get { return "You will not be able to re-verify the account if you continue."; } }
        public string You_will_not_be_able_to_reverify_the_preauthorized_card_if_you_continue { get { return "You will not be able to re-verify the pre-authorized card if you continue."; } }
        public string You_will_not_be_able_to_use_all_taxi_capabilities_while_the_modules_are_downloading { get { return "You will not be able to use all taxi capabilities while the modules are downloading."; } }
        /// <summary>
        /// One slot. Formatting with "X" gives "Your X is now cleared".
        /// </summary>
        public string Your_x_is_now_cleared { get { return "Your {0} is now cleared"; } }
        public string Your_app_version_is_out_of_date { get { return "Your app version is out of date!"; } }
        public string Your_Inhibit_has_been_removed { get { return "Your Inhibit has been removed."; } }
        public string Your_Short_Trip_Reward_Plot_in { get { return "Your Short Trip Reward Plot in "; } }
        /// <summary>
        /// The leading digit 0 is literal text, not a slot. Zero_Time follows the same pattern.
        /// </summary>
        public string Zero_payment { get { return "0 payment"; } }
        public string Zero_Time { get { return "0 Time"; } }
        /// <summary>
        /// The block from OnOffer to NoJobCharge gives display names for trip states. PickedUp
        /// repeats the text of Picked_Up, and Cancelled and Rejected are independent of
        /// Trip_Has_Been_Cancelled and Rejected_Trips.
        /// </summary>
        public string OnOffer { get {return "On Offer"; } }
        public string Rejected { get {return "Rejected"; } }
        public string PickedUp { get {return "Picked Up"; } }
        public string Completed { get { return "Completed"; } }
        public string NoJob { get { return "No Job"; } }
        public string Recalled { get { return "Recalled"; } }
        public string Cancelled { get { return "Cancelled"; } }
        public string Unknown { get { return "Unknown"; } }
        public string NullFare { get { return "Null Fare"; } }
        public string NoJobCharge { get { return "No Job Charge"; } }
        /// <summary>
        /// The block from here to USLicenseExpired gives logon outcome texts, one literal per
        /// reason. The two entries with slots are ContactBaseForYReason and ConnotLogonForXMinutes.
        /// </summary>
        public string LogonSuccessful { get {return "Logon Successful"; } }
        public string Logon_Time_Left { get {return "Logon Time Left:"; } }
        public string NoDriverNumber { get {return "No Driver Number"; } }
        public string WrongPinNumber { get {return "Wrong Pin Number"; } }
        /// <summary>
        /// One slot inside the phrase. Formatting with "X" gives "Contact Base For X Reason".
        /// </summary>
        public string ContactBaseForYReason { get { return "Contact Base For {0} Reason"; } }
        /// <summary>
        /// One slot for the minutes. Formatting with 15 gives "Cannot Logon For 15 Minutes".
        /// </summary>
        public string ConnotLogonForXMinutes { get { return "Cannot Logon For {0} Minutes"; } }
        public string TaxiLicenseExpired { get {return "Taxi License Expired"; } }
        public string TaxiRegistrationeExpired { get {return "Taxi Registration Expired"; } }
        public string DriverLicenseExpired { get {return "Driver License Expired"; } }
        public string VehicleInsuranceExpired { get {return "Vehicle Insurance Expired"; } }
        public string CompanyInitiatedExpiry { get {return "Company Initiated Expiry"; } }
        public string DriverDCExpired { get {return "Driver DC Expired"; } }
        public string AlreadyLoggedOnInOtherVehicle { get {return "Already Logged On In Other Vehicle"; } }
        public string WrongFleet { get {return "Wrong Fleet"; } }
        public string UnauthorisedVehicle { get {return "Unauthorised Vehicle"; } }
        public string DriverAccountNotActive { get {return "Driver Account Not Active"; } }
        public string VehicleAccountNotActive { get {return "Vehicle Account Not Active"; } }
        public string VehicleInhibited { get {return "Vehicle Inhibited"; } }
        public string SerialNumberNotSetupInBase { get {return "Serial Number Not Setup In Base"; } }
        public string DriverInhibited { get {return "Driver Inhibited"; } }
        public string DoneMaximumWorkingHour { get {return "Done Maximum Working Hour"; } }
        public string OutsideOperatingHour { get {return "Outside Operating Hour"; } }
        public string LogonFailed { get {return "Logon Failed"; } }
        public string PoliceCheckExpired { get {return "Police Check Expired"; } }
        public string MedicalCheckExpired { get {return "Medical Check Expired"; } }
        public string DefensiveDrivingCheckExpired { get {return "Defensive Driving Check Expired"; } }
        public string LeaseCheckExpired { get {return "Lease Check Expired"; } }
        public string FingerPrintCheckExpired { get {return "Finger Print Check Expired"; } }
        public string PermitRegistrartionExpired { get {return "Permit Registrartion Expired"; } }
        public string MedallionExpired { get {return "Medallion Expired"; } }
        public string USLicenseExpired { get {return "US License Expired"; } }

        /// <summary>
        /// The block from here to PlottedOnShiftCars re-evaluates (GlobalState.IsPhone ||
        /// AppState.SoftMeter.IsVisible) on every read and returns the short code when it is true.
        /// The || short-circuits, so AppState.SoftMeter is not touched on a phone. On a tablet with
        /// the soft meter hidden this returns "Plotted Vehicles"; once the meter shows it returns
        /// "Plot". Plotted_Vehicles above is a fixed literal and does not switch.
        /// </summary>
        public string PlottedVehicles { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "Plot" : "Plotted Vehicles"; } }
        public string VacantVehicles { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "Vac" : "Vacant Vehicles"; } }
        public string BusyVehicles { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "Busy" : "Busy Vehicles"; } }
        public string StandardTripsHolding { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "TrS" : "Standard Trips Holding"; } }
        public string ConditionalTripsHolding { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "TrC" : "Conditional Trips Holding"; } }
        public string TotalTripsHolding { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "TrT" : "Total Trips Holding"; } }
        public string TripsHolding { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "TrH" : "Trips Holding"; } }
        public string BookingsLastHour { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "L60" : "Bookings Last Hour"; } }
        public string StandardProspects { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "PrS" : "Standard Prospects"; } }
        public string ConditionalProspects { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "PrC" : "Conditional Prospects"; } }
        /// <summary>
        /// Both forms keep one slot, so callers pass the minute window either way. Formatting with
        /// 30 gives "N30" in compact mode, or "Prospects" and "(30 Minutes)" on two lines in the
        /// long form.
        /// </summary>
        public string Prospects { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "N{0}" : "Prospects\n({0} Minutes)"; } }
        public string TotalProspects { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "PrT" : "Total Prospects"; } }
        public string BookingsLastWeek { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "L7D" : "Bookings Last Week"; } }
        public string AvgBookingDistanceNextHour { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "AvD" : "Avg Booking Distance Next Hour"; } }
        public string StreetHailsLastHour { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "H60" : "Street Hails Last Hour"; } }
        public string GPSAvailableVehicles { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "GPS" : "GPS Available Vehicles"; } }
        public string PlotOnApproachVehicles { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "App" : "Plot On Approach Vehicles"; } }
        public string WideOnApproachVehicles { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "WApp" : "Wide On Approach Vehicles"; } }
        public string DispatchesLastHour { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "D60" : "Dispatches Last Hour"; } }
        /// <summary>
        /// The compact form "STC" matches the STC member, but each is its own literal.
        /// </summary>
        public string TotalSoonToClearPlotted { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "STC" : "Total Soon To ClearPlotted"; } }
        public string TotalUnrestrictedForwardPlot { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "FWD" : "Total Unrestricted Forward Plot"; } }
        public string PlottedOnShiftCars { get { return (GlobalState.IsPhone || AppState.SoftMeter.IsVisible) ? "SPlot" : "On-shift plotted cars"; } }
        
        public string No_USB_devices_were_detected { get { return "No USB devices were detected. Please plug in your USB device."; } }
        /// <summary>
        /// One slot. Formatting with "X" gives "Unable to connect X".
        /// </summary>
        public string Unable_to_connect { get { return "Unable to connect {0}"; } }
        public string Follow_Location { get { return "Follow Location"; } }
        public string Follow_OS_Dark_Mode { get { return "Follow OS Dark Mode"; } }
        public string Folder { get { return "Folder"; } }
        public string Folder_All { get { return "All"; } }
        public string Tax { get { return "Tax"; } }
        public string Discount { get { return "Discount"; } }
        public string BookingFee { get { return "Booking Fee"; } }
        public string BoundaryCharge { get { return "Boundary Charge"; } }
        /// <summary>
        /// Position_in_Area and Position_in_Rank take the position then the name. Formatting
        /// Position_in_Area with 3 and "North" gives "3 in Area North".
        /// </summary>
        public string Position_in_Area { get { return "{0} in Area {1}"; } }
        public string Position_in_Rank { get { return "{0} in Rank {1}"; } }
        public string New_Trip { get { return "New Trip"; } }
        public string You_have_won_this_trip { get { return "You have won this trip"; } }
        public string Assigned_Booking { get { return "Assigned Booking"; } }
        public string Area_does_not_support_plotting { get { return "{0} does not support plotting"; } }
        /// <summary>
        /// Two slots: the area, then what it is not part of. Formatting with "A" and "Area" gives
        /// "A is not a Roster Area".
        /// </summary>
        public string Area_does_not_support_plotting_because_of_roster_restriction { get { return "{0} is not a Roster {1}"; } }
        public string DailyTripHistory { get { return "Daily Trip History"; } }
        public string ShiftTripHistory { get { return "Shift Trip History"; } }

        public string Low_Battery { get { return "Low Battery"; } }
        /// <summary>
        /// One slot for the voltage, placed before a literal "V". string.Format without a provider
        /// formats the number with the current thread culture, not this class's Culture, so pass
        /// Culture to be sure of a dot decimal separator; with it, 2.6 gives "(2.6V)". The two
        /// spaces after the first full stop are part of the literal.
        /// </summary>
        public string Your_Flic2_button_isreporting_a_low_voltage { get { return "Your Flic2 button is reporting a low voltage ({0}V).  Please change your button's battery."; } }
        public string Your_Flic2_alarm_button_is_connected { get { return "Your Flic2 alarm button is connected"; } }
        public string Your_Flic2_alarm_button_is_disconnected { get { return "Your Flic2 alarm button is disconnected"; } }
        public string Button_must_be_in_public_mode_for_initial_connection { get { return "Button must be in public mode for initial connection."; } }
        /// <summary>
        /// The figure 6 is literal text, not a parameter.
        /// </summary>
        public string Press_and_hold_the_flick_button_for_at_least_6_seconds_to_enter_public_mode { get { return "Press and hold the flick button for at least 6 seconds to enter public mode."; } }
        public string Do_you_wish_to_clear_stored_connection_data { get { return "Do you wish to clear stored connection data?";  } }
        public string This_will_require_the_button_to_be_placed_in_public_mode_before_reconnecting { get { return "(This will require the button to be placed in public mode before reconnecting.)"; } }

        public string Meter_start_not_allowed_out_of_range { get { return "Meter start not allowed - Out of range"; } }
        public string Please_return_to_vehicle_to_start_meter { get { return "Please return to vehicle to start meter"; } }
        /// <summary>
        /// Virtual, like the support-contact line below, so a derived language can reword either
        /// one separately.
        /// </summary>
        public virtual string Navigation_App_Not_Install { get { return "Navigation application not install"; } }
        public virtual string For_Further_Assistance_Please_Contact_Support { get { return "For further assistance please contact support"; } }
        /// <summary>
        /// These seven virtual getters return string.Empty in this class. Being virtual, a derived
        /// language can supply its own text for any of them.
        /// </summary>
        public virtual string Payment_Sending_Fare { get { return string.Empty; } }
        public virtual string Payment_Terminal_Ready { get { return string.Empty; } }
        public virtual string Payment_Received { get { return string.Empty; } }
        public virtual string Ending_Trip { get { return string.Empty; } }
        public virtual string Accounts_CoPayment_Trip { get { return string.Empty; } }
        public virtual string Continue_Trip { get { return string.Empty; } }
        public virtual string Starting_Trip { get { return string.Empty; } }
        /// <summary>
        /// Network_Booking, ActionRequired and DriverEnquiry are virtual and, unlike the seven
        /// before them, return wording in this class.
        /// </summary>
        public virtual string Network_Booking { get { return "Network Booking"; } }
        public virtual string ActionRequired{ get { return "Action Required"; } }
        public virtual string DriverEnquiry { get { return "Driver Enquiry"; } }
        #endregion
        /// <summary>
        /// The text ends with a space after the full stop, so a following sentence can be appended
        /// directly. Verification_code_has_been_sent_to_your_X ends the same way.
        /// </summary>
        public string Your_device_is_not_yet_registered_in_the_system { get { return "Your device is not yet registered in the system. "; } }
        /// <summary>
        /// One slot for where the code was sent. Formatting with "X" gives "Verification code has
        /// been sent to your X. ", trailing space included.
        /// </summary>
        public string Verification_code_has_been_sent_to_your_X { get { return "Verification code has been sent to your {0}. "; } }
        public string Please_confirm_verification_code_to_complete_device_registration { get { return "Please confirm verification code to complete device registration."; } }
        public string Sending_verification_request_please_wait { get { return "Sending verification request, please wait..."; } }
        public string Invalid_Verification_Code { get { return "Invalid Verification Code"; } }
        public string Expired_verification_code_error { get { return "Expired verification code. Please resend verification code and try again"; } }
        public string Device_registration_error { get { return "Error registering the device. Please contact the Service Centre"; } }
        public string Successful_verification_message { get { return "Verification was successful, your device has been registered in the Dispatch System. Please proceed to logon."; } }
        public string Maximum_verification_attempts_error { get { return "You have reached maximum allowed number of verification attempts. Please try again later"; } }
        /// <summary>
        /// One slot inside the brackets. Formatting with 7 gives "Unknown error(error code = 7).
        /// Please contact the Service Centre".
        /// </summary>
        public string Unknown_verification_error { get { return "Unknown error(error code = {0}). Please contact the Service Centre"; } }
        public string Resending_verification_request_please_wait { get { return "Resending verification request, please wait..."; } }
        /// <summary>
        /// One slot for the channel. Formatting with "X" gives "...Please check your X.".
        /// </summary>
        public string Verification_code_has_been_resent_please_check_your_X { get { return "Verification code has been resent. Please check your {0}."; } }
        public string No_phone_or_email_error { get { return "No phone number or email address is registered against your driver record. Please contact the Service Centre"; } }
        public string Device_already_verified_message { get { return "Your device has already been registered in the Dispatch System. Please proceed to logon."; } }
        /// <summary>
        /// The \n puts the confirmation question on its own line.
        /// </summary>
        public string Resend_verification_code_confirmation { get { return "New verification code will be sent to your registered email or mobile phone.\nDo you wish to proceed?"; } }
        public string via_SMS { get { return "via SMS"; } }
        public string via_Email { get { return "via Email"; } }
        /// <summary>
        /// These three payment progress texts are written in capitals in the literal itself, so
        /// they show upper case in any control.
        /// </summary>
        public string Payment_Process_In_Progress { get { return "IN PROGRESS"; } }
        public string Payment_Portion_Completed { get { return "PARTIAL PAYMENT RECEIVED"; } }
        public string Remainder_Payment_Sending_Fare { get { return "SENDING REMAINDER FARE TO PAYMENT TERMINAL"; } }
        /// <summary>
        /// These five members are explicit ILanguage implementations. They can be read only through
        /// an ILanguage reference, not through a LanguageUS-typed variable. They cannot be marked
        /// virtual, so a derived class can change them only by re-implementing ILanguage.
        /// </summary>
        string ILanguage.Charge_Account_Portion { get { return "CHARGING ACCOUNT PORTION"; } }
        string ILanguage.Account_Portion_Charged { get { return "ACCOUNT PORTION CHARGED"; } }
        string ILanguage.Charging_Account { get { return "CHARGING ACCOUNT"; } }
        string ILanguage.Account_Charged { get { return "ACCOUNT CHARGED"; } }
        string ILanguage.Cash_Payment_Received { get { return "CASH PAYMENT RECEIVED"; } }
        /// <summary>
        /// Virtual, like Reminder and the meter-layout message below. Confirm_Amount and the two
        /// Pay_ texts in between are fixed.
        /// </summary>
        public virtual string Ask_For_Payment { get { return "Ask for Payment"; } }
        public string Confirm_Amount { get { return "Confirm Amount"; } }
        /// <summary>
        /// Pay_Now returns just "Now", the same text as the Now member, and Pay_End returns the
        /// whole phrase. The two are meant to read as answers to a payment-timing choice.
        /// </summary>
        public string Pay_Now { get { return "Now"; } }
        public string Pay_End { get { return "At the end of the trip"; } }
        public virtual string Reminder { get { return "Reminder"; } }
        /// <summary>
        /// The text tells the driver that a restart is needed. Showing it does not restart
        /// anything.
        /// </summary>
        public virtual string Meter_Layout_Changed_And_Require_Restart_DriverApp_Announcement_Message { get { return "Meter layout updated and need to restart DriverApp for changes to take effect."; } }

        /// <summary>
        /// Virtual; the capitals and question mark are part of the literal.
        /// </summary>
        public virtual string ManualAddTollTitle
        {
            get
            {
                return "DID WE MISS A TOLL?";
            }
        }

        /// <summary>
        /// Contains &lt;b&gt; tags around SKIP, so whatever displays it must treat that markup as
        /// formatting or the tags show as text. The word refers to the Skip member below, whose
        /// text is "Skip" in normal case.
        /// </summary>
        public virtual string ManualAddTollSubTitle
        {
            get
            {
                return "If no toll was missed, please tap <b>SKIP</b>.";
            }
        }

        /// <summary>
        /// Like the subtitle, uses &lt;b&gt; tags, here around ADD TOLL, which matches the AddToll
        /// label "Add Toll" in capitals. Changing AddToll leaves this instruction naming the old
        /// wording.
        /// </summary>
        public virtual string ManualAddTollNote
        {
            get
            {
                return "If we missed a toll, please select it from the list below and then tap <b>ADD TOLL</b>.";
            }
        }

        /// <summary>
        /// Virtual, like the other block-form getters that follow. Each can be overridden alone.
        /// </summary>
        public virtual string Manual
        {
            get
            {
                return "Manual";
            }
        }

        /// <summary>
        /// The caption the subtitle refers to as SKIP; renaming it here does not update that
        /// subtitle.
        /// </summary>
        public virtual string Skip
        {
            get
            {
                return "Skip";
            }
        }

        /// <summary>
        /// The caption the note refers to as ADD TOLL; keep the two in step when overriding.
        /// </summary>
        public virtual string AddToll
        {
            get
            {
                return "Add Toll";
            }
        }

        /// <summary>
        /// Virtual and separate from No_base_connectivity and JobBridgeNoBaseConnectivity, which
        /// speak of base connectivity rather than internet.
        /// </summary>
        public virtual string NoInternetConnectivity
        {
            get
            {
                return "No Internet Connectivity";
            }
        }

        /// <summary>
        /// Virtual label, independent of the PIN labels used for driver logon.
        /// </summary>
        public virtual string TripPin
        {
            get
            {
                return "Trip Pin";
            }
        }

        /// <summary>
        /// Virtual; it repeats the idea of No_base_connectivity but adds "please try again later"
        /// in its own literal.
        /// </summary>
        public virtual string JobBridgeNoBaseConnectivity
        {
            get
            {
                return "No base connectivity, please try again later";
            }
        }

        /// <summary>
        /// Virtual submit caption and the last member of the class.
        /// </summary>
        public virtual string Submit
        {
            get
            {
                return "Submit";
            }
        }
    }
}
