/*
 * Supplies the Danish text for the driver app through ILanguage. Each property returns a fixed
 * label, message or composite-format pattern, and callers pick the one they need by member name. A
 * few getters read GlobalState.IsPhone on every access to choose between a long and a compact
 * variant. The area statistics labels also read AppState.SoftMeter.IsVisible, so what they return
 * can change between two reads. Some properties return another property's value, five members
 * implement ILanguage explicitly, and a group of virtual members lets a subclass replace text.
 * Culture provides the da-DK CultureInfo that goes with these strings.
 */
namespace TaxiTabletUniversal.Core.Regionalization
{
    using System.Globalization;
    using TaxiTabletUniversal.Shared;

    /// <summary>
    /// The class keeps no per-instance state except the Culture value. Every other member builds
    /// its string inside its getter. Two instances therefore return equal text, except where a
    /// getter reads GlobalState or AppState, whose values come from outside the class.
    /// </summary>
    public class LanguageDK : ILanguage
    {
        /// <summary>
        /// A uint constant of 10, returned on every read. Being unsigned it cannot be negative, so
        /// a check such as length &gt;= PhoneNumberMinimumLength accepts a ten-character entry and
        /// rejects a nine-character one.
        /// </summary>
        public uint PhoneNumberMinimumLength => 10;
        public string Alarm { get { return "Alarm"; } }
        /// <summary>
        /// ALARM_TEST and TEST are separate members from Test_Alarm and test further down. C#
        /// member names are case-sensitive, so each spelling is its own property with its own
        /// literal, and editing one leaves the others as they are.
        /// </summary>
        public string ALARM_TEST { get { return "ALARM TEST"; } }
        public string TEST { get { return "TEST"; } }
        /// <summary>
        /// A composite-format pattern with a single index. string.Format(AnnounceFixedPriceJob,
        /// text) puts text where {0} stands. Calling string.Format with no argument throws
        /// FormatException, because index 0 has nothing to bind to.
        /// </summary>
        public string AnnounceFixedPriceJob { get { return "Tur startet med fastpris på {0}"; } }
		/// <summary>
		/// Follows the same one-index pattern as the fixed-price announcement. For an argument of
		/// 2, string.Format returns "Tur startet med taxameter tariff 2".
		/// </summary>
		public string AnnounceJobStartedWithTariff { get { return "Tur startet med taxameter tariff {0}"; } }
        public string AnnounceJobTariffUpdate { get { return "Taxameter tariff er skiftet til tariff {0}"; } }
		/// <summary>
		/// Takes one argument after the fixed wording. The pattern applies no numeric format
		/// itself, so any currency or decimal formatting must already be part of the value passed
		/// in. Passing the price as text keeps the output exactly as the caller formatted it.
		/// </summary>
		public string AnnounceJobTotalPrice { get { return "Tur afsluttet. Total pris {0}"; } }
		public string More_Plots { get { return "Indstillinger for placering"; } }
		public string A_card_payment_cannot_be_made_while_the_meter_is_running { get { return "Kort betaling kan ikke foretages mens taxameter kører"; } }
		public string A_credit_card_has_been_added { get { return "Kreditkort tilføjet"; } }
		/// <summary>
		/// A lowercase fragment with no placeholder or spacing of its own. Any surrounding spaces
		/// come from the text it is joined with.
		/// </summary>
		public string a_new { get { return "ny"; } }
		public string A_new_version_of_this_app_is_being_downloaded { get { return "En ny version af chauffør app er blevet hentet"; } }
		public string Abbreviated_Trip_Instruction { get { return "Der er flere tur detaljer. Klik venligst på knappen for yderligere information"; } }
		public string Accept { get { return "Accepter"; } }
		public string Accepted { get { return "Accepteret"; } }
		public string Account { get { return "Konto"; } }
		public string Account_error { get { return "Kontofejl"; } }
		public string Account_is_already_present { get { return "Konto findes allerede"; } }
		public string Account_number_missing { get { return "Kontonummer mangler"; } }
		public string Account_Paid { get { return "Betalt på konto"; } }
		public string Account_Validation_Failure { get { return "Konto valideringsfejl"; } }
		/// <summary>
		/// Returns the same literal as Account. The two are independent strings, so changing one
		/// does not change the other.
		/// </summary>
		public string Acct { get { return "Konto"; } }
		public string Acknowledge { get { return "OK"; } }
		public string Action { get { return "Aktion"; } }
		public string Active_Trips { get { return "Aktive ture"; } }
		public string Add_Account { get { return "Tilføj konto"; } }
		/// <summary>
		/// Add_Acct repeats Add_Account's text in a separate literal. Keep them in step by hand if
		/// the wording changes.
		/// </summary>
		public string Add_Acct { get { return "Tilføj konto"; } }
		public string Add_Card { get { return "Tilføj kort"; } }
		public string Add_Payment_Method { get { return "Tilføj betalingsmetode"; } }
		public string Add_Promotion { get { return "Tilføj Rabatkode"; } }
		/// <summary>
		/// Add_Tip returns the same word as Tips further down, while Tip uses a different Danish
		/// word. The three are independent literals.
		/// </summary>
		public string Add_Tip { get { return "Tips"; } }
		/// <summary>
		/// The indexes appear out of order, so argument 1 is printed first. With arguments A, B, C,
		/// D, string.Format yields "B C A, D". All four are required: with only three, index 3 has
		/// no value and string.Format throws FormatException.
		/// </summary>
		public string AddressFormat { get { return "{1} {2} {0}, {3}"; } }
        /// <summary>
        /// Uses the same argument order as AddressFormat, but a newline replaces the comma. With A,
        /// B, C, D the first line is "B C A" and the second line is "D". If the argument order
        /// changes, both patterns have to change together.
        /// </summary>
        public string AddressMultiLineFormat { get { return "{1} {2} {0}\n{3}"; } }
        public string Adjust_ETA_Instructions { get { return "Indtast forventet ETA i minutter"; } }
		/// <summary>
		/// One of several short codes, along with Area_Abbr, Conditions_Abbreviation,
		/// Fleet_Abbreviation and others. Several of them are a single letter, so they only stay
		/// distinct while their letters differ.
		/// </summary>
		public string AdvanceBooking_Abbreviation { get { return "AB"; } }
		public string Admin_Log_Off { get { return "Admin log af"; } }
		public string Advance { get { return "Advanceret"; } }
		public string Advance_Bookings { get { return "Advanceret bookings"; } }
		public string Alarm_Status { get { return "Alarm status"; } }
		public string Amount { get { return "Beløb"; } }
		public string An_account_has_already_been_charged { get { return "En konto er allerede blevet debiteret"; } }
		public string Another_taxi_in_your_area_accepted_before_you { get { return "En anden taxa i dit område har accepteret før dig"; } }
		public string Approved_Payments { get { return "Godkendte betalinger"; } }
		public string Area { get { return "Distrikt"; } }
		/// <summary>
		/// A one-letter short form next to Area's full text. Rank_Abbr and Roster_Abbreviation both
		/// use "R", so this letter must stay different from theirs to be told apart.
		/// </summary>
		public string Area_Abbr { get { return "D"; } }
		/// <summary>
		/// Starts with a space and has no placeholder, so it reads as a suffix. Removing the
		/// leading space would run it into whatever text it is joined to.
		/// </summary>
		public string area_select_it_on_the_map { get { return " distrikt, vælg på kort"; } }
		public string AreaBoundary { get { return "distrikts grænse"; } }
		public string Are_you_sure_you_want_to_cancel_current_fare { get { return "Er du sikker på, at du vil annullere nuværende pris?"; } }
		public string Are_you_sure_you_want_to_start_the_meter { get { return "Er du sikker på, at du vil starte taxameter?"; } }
		public string Arrive { get { return "Ankomst"; } }
		public string Arrived { get { return "Ankommet"; } }
        /// <summary>
        /// Ends with a colon and a space, so a value appended directly after it is already
        /// separated from the label.
        /// </summary>
        public string Asked { get { return "Spurgte: "; } }
        /// <summary>
        /// Asset_Id and Asset_ID differ only in letter case. They are two properties with equal but
        /// independent literals.
        /// </summary>
        public string Asset_Id { get { return "Serienummer"; } }
		public string Asset_ID { get { return "Serienummer"; } }
		public string Assets { get { return "Serienumre"; } }
		public string Attempting_Connection { get { return "Forsøger at forbinde..."; } }
		public string Attempting_Login { get { return "Forsøger at logge ind..."; } }
		/// <summary>
		/// Starts with a space so that a count joined in front of it stays separated, for example a
		/// remaining count of 3 reads "3 forsøg tilbage".
		/// </summary>
		public string attempts_remaining { get { return " forsøg tilbage"; } }
		public string Audio_notification_on_Area_Change { get { return "Lyd notifikation ved distriktsændring"; } }
		public string Audio_notification_on_Available_Trips_update { get { return "Lyd notifikation ved ledig tur opdatering"; } }
		public string Audio_notification_on_Plot_Position_Change { get { return "Lyd notifikation ved distriktsposition ændring"; } }
		public string Authorisation_Code { get { return "Autoriseringskode"; } }
		public string Authorizing { get { return "Autorisere..."; } }
		public string Auto_Center_Switched_Off { get { return "Auto centrering slukket"; } }
		public string Auto_Center_Switched_On { get { return "Auto centrering tændt"; } }
		public string Auto_Start_On_Boot { get { return "Auto start ved opstart"; } }
		public string Automatically_change_plotted_area_when_you_ender_a_new_area { get { return "Automatisk ændring af distrikt ved ankomst til nyt distrikt"; } }
		public string Automatically_plot_into_new_area_when_you_exit_your_current_plots_restriction_perimeter { get { return "Automatisk ændring af distrikt når du forlader nuværende distriktsområde"; } }
		public string AutoPlot_Options { get { return "Auto-placeringsindstillinger"; } }
		public string Available { get { return "Ledig"; } }
		public string Available_Trips { get { return "Ledige ture"; } }
		public string Awaiting_response_from_base { get { return "Venter på svar"; } }
		public string Back { get { return "Tilbage"; } }
		public string Back_To_App { get { return "Tilbage til App"; } }
		public string Balance { get { return "Balance"; } }
		public string Base_Connectivity_Established { get { return "Grundforbindelse etableret"; } }
		public string beep { get { return "bip"; } }
		public string Better_luck_next_time { get { return "Bedre held næste gang"; } }
		public string BluetoothUSB_Address { get { return "Bluetooth/USB Adresse"; } }
		/// <summary>
		/// The property name and the returned Danish text do not use the same wording. Callers
		/// select by the property name, whatever the displayed text says.
		/// </summary>
		public string Booked_Trips { get { return "Radio Ture"; } }
		public string Break { get { return "Pause"; } }
		public string Calculated_Fare { get { return "Beregnet pris"; } }
		public string Call { get { return "Opkald"; } }
        /// <summary>
        /// One index followed by a question mark. string.Format(Call_Number, value) places the
        /// value before the "?", so a number of 12345 gives "Opkald 12345?".
        /// </summary>
        public string Call_Number { get { return "Opkald {0}?"; } }
		public string Call_Out { get { return "Ring ud"; } }
		public string Call_Operator { get { return "Telefonist"; } }
		public string Cancel { get { return "Annuller"; } }
		public string Cancel_At_Door { get { return "Annuller ved dør"; } }
		public string Cancel_Fare { get { return "Annuller betaling"; } }
		/// <summary>
		/// Cancel_MidTrip_Payment and Cancel_MultiHire_Rideshare_Payment return identical text from
		/// separate literals. Editing one leaves the other unchanged.
		/// </summary>
		public string Cancel_MidTrip_Payment { get { return "Annuller midtvejs-betaling"; } }
		public string Cancel_MultiHire_Rideshare_Payment { get { return "Annuller midtvejs-betaling"; } }
		public string Cancel_Transaction { get { return "Afbryd transaktion"; } }
		public string Cannot_add_account_card_payment { get { return "Kan ikke tilføje kontokortbetaling"; } }
		public string Cannot_Add_Promotion_A_promotion_is_already_present_on_this_trip { get { return "Kan ikke tilføje kampagnekode: Der er allerede tilføjet kampagnekode på denne tur"; } }
		/// <summary>
		/// Ends with a space and has no placeholder, so the following word has to be appended
		/// directly after it.
		/// </summary>
		public string Cannot_authorize_a { get { return "Kan ikke autorisere en "; }  }
		public string Cannot_Forward_Plot_Into_A_Rank { get { return "Du kan ikke plotte til den ønskede plads - Bruges ikke"; } }
		/// <summary>
		/// Index 0 fills the first line and index 1 the second, after the embedded newline. With
		/// arguments 5 and 7, the text reads "...distrikt 5 på nuværende tidspunkt", then "Venligst
		/// forlad 7" on a new line.
		/// </summary>
		public string Cannot_plot_x_currently_n_Please_leave_x { get { return "Kan ikke tilmelde til distrikt {0} på nuværende tidspunkt\nVenligst forlad {1}"; } }
		/// <summary>
		/// Index 0 is the area and index 1 the number of seconds. With 5 and 30 the result is "Kan
		/// ikke tilmelde distrikt 5 før om 30 sekunder". Both arguments are required, or
		/// string.Format throws.
		/// </summary>
		public string Cannot_plot_x_for_another_n_seconds { get { return "Kan ikke tilmelde distrikt {0} før om {1} sekunder"; } }
		/// <summary>
		/// A prefix ending in a space with no placeholder, so the amount text follows directly
		/// after it.
		/// </summary>
		public string Cannot_process_a_payment_amount_of { get { return "Kan ikke behandle et betalingsbeløb på "; } }
		public string Cannot_replot_x_currently { get { return "Kan ikke gentilmelde distrikt {0} på nuværende tidspunkt"; } }
		/// <summary>
		/// Car shares its literal with Vehicle and Settings_Vehicle_Tab. All three are independent
		/// strings.
		/// </summary>
		public string Car { get { return "Vogn"; } }
		public string Card { get { return "Kort"; } }
		public string Card_Balance { get { return "Kortbalance"; } }
		public string Card_Charged { get { return "Betalt på kort"; } }
		public string Card_Declined { get { return "Kort afvist"; } }
		public string Card_Fee { get { return "Kortgebyr"; } }
        /// <summary>
        /// The single index follows "Udløb:". Whatever expiry text the caller passes is inserted
        /// unchanged, because the pattern applies no date format of its own.
        /// </summary>
        public string Card_Is_Expired { get { return "Kortet er udløbet og kan ikke benyttes. Udløb: {0}"; } }
        public string Card_Number { get { return "Kortnummer"; } }
		public string Card_Number_is_required { get { return "Kortnummer er påkrævet"; } }
		public string Cars_In_Front { get { return "Biler foran"; } }
		public string Cash { get { return "Kontant"; } }
		public string Cash__Credit { get { return "Kontant / kredit"; } }
		public string Cash_Out { get { return "Kontant betaling"; } }
		public string Cash_Portion { get { return "Kontant delion"; } }
		public string Cash_Received { get { return "Kontant modtaget"; } }
		/// <summary>
		/// Change and Change_Owing return the same word from separate literals. Change_Given
		/// extends that word with a second one.
		/// </summary>
		public string Change { get { return "Byttepenge"; } }
		public string Change_Given { get { return "Byttepenge givet"; } }
		public string Change_Owing { get { return "Byttepenge"; } }
		public string Changelog { get { return "Log"; } }
		public string Change_Driver_PIN_request_failed { get { return "Skift af PIN-kode mislykkedes"; } }
		public string Change_PIN { get { return "Skift PIN"; } }
		public string Center { get { return "Centrer"; } }
		public string Changing_Soon_To_Clear_Plotting { get { return "Ændring af snart ledig til distrikt {0}. Du vil miste nuværende position i distrikt {1} hvis du fortsætter"; } }
		public string Changing_these_settings_may_inhibit_your_connection_to_the_dispatch_server { get { return "Ændring af disse indstillinger kan måske forhindre forbindelse til turformidlingssystemet"; } }
		public string Charge { get { return "Debiter"; } }
		public string Charge_Account { get { return "Debiter konto"; } }
		public string Charge_Card { get { return "Debiter kort"; } }
		public string Check_For_Updates { get { return "Tjek for opdateringer"; } }
		public string City_Id { get { return "By Id"; } }
		public string Clear { get { return "Ryd"; } }
		public string Clear_Price { get { return "Ryd pris"; } }
		public string Clear_Driver_Destination { get { return "Clear Driver Destination"; } }
		public string Clear_Local_Destination { get { return "Clear Local Destination"; } }
		public string Clear_Signature { get { return "Ryd signatur"; } }
		public string Clear_Trip_History { get { return "Ryd tur historik"; } }
		public string Close { get { return "Luk"; } }
		/// <summary>
		/// A short button label. Its text differs from Clear, which has its own word, even though
		/// the member names are close.
		/// </summary>
		public string CLR { get { return "Slet"; } }
		public string Collapse_Fare_Calculator { get { return "Skjul pris udregner"; } }
		public string Collapse_Meter { get { return "Skjul taxameter"; } }
		public string Conditional_Prospects { get { return "Egenskaber"; } }
		public string Conditions_Abbreviation { get { return "E"; } }
		public string Config_Module { get { return "Konfigurer modul"; } }
		public string Configuration { get { return "Konfiguration"; } }
		public string Confirm { get { return "Bekræft"; } }
		public string Confirm_New_PIN { get { return "Bekræft ny PIN"; } }
		public string Confirm_On_Duty { get { return "Confirm On Duty"; } }
		public string Confirm_Plot { get { return "Bekræft Plot"; } }
		public string Congratulations { get { return "Tillykke!"; } }
		public string Connect { get { return "Forbind"; } }
		public string Connect_Devices { get { return "Forbind enheder"; } }
		public string Connect_to_Server { get { return "Forbind til server"; } }
		public string Connected { get { return "Forbundet"; } }
		/// <summary>
		/// Ends with a colon and a space so that a connected device or host name can be appended
		/// directly.
		/// </summary>
		public string Connected_to { get { return "Forbundet til: "; } }
		public string Connecting { get { return "Forbinder..."; } }
		public string Continue { get { return "Fortsæt"; } }
		public string Control { get { return "Kontrol"; } }
		public string Cover { get { return "Dækning"; } }
		public string Cover_Jobs { get { return "Job dækning"; } }
		/// <summary>
		/// This is a custom DateTime format pattern, not a composite-format string. HH gives the
		/// 24-hour hour and mm the minutes. The d specifier gives the day without a leading zero.
		/// ddd and MMM give abbreviated day and month names taken from the culture passed to
		/// ToString, so formatting with Culture produces Danish names.
		/// </summary>
		public string Cover_Advanced_Booking_Date_Format { get { return "HH:mm ddd d MMM"; } }
		public string Creating_Street_Hail { get { return "Opretter gadetur"; } }
		public string Credit_Card { get { return "Kreditkort"; } }
		public string Credit_Card_Declined { get { return "Kreditkort afvist"; } }
		public string Current_PIN { get { return "Nuværende PIN"; } }
		public string Current_Status { get { return "Nuværende status"; } }
		public string Customer { get { return "Kunde"; } }
		public string Customer_Receipt { get { return "Kundekvittering"; } }
		public string CVV_is_required { get { return "CVV er påkrævet"; } }
		/// <summary>
		/// Two newlines leave a blank line between the sentence about received data and the
		/// sentence about expired offline details.
		/// </summary>
		public string Data_received_login_details_not_verified_offline_expired { get { return "Turdata blev modtaget, men log på oplysninger kunne ikke bekræftes.\n\nDine offline brugeroplysninger er udløbet. Log venligst på igen"; } }
		/// <summary>
		/// In a .NET custom date format the dots are literal characters, so the separator stays a
		/// dot under any culture. Day and month always have two digits and the year four, for
		/// example 05.03 followed by a four-digit year.
		/// </summary>
		public string Date_Format_Job { get { return "dd.MM.yyyy"; } }
		public string Day { get { return "Day"; } }
        public string Decline { get { return "Afvis"; } }
		public string Deductible { get { return "Fradrag"; } }
		public string Default { get { return "Standard"; } }
		public string DefaultDisclaimerText { get { return "Generelle informationer"; } }
		public string DefaultTermsAndConditionsText { get { return "Læs og tryk på Accepter"; } }
		public string Defect_Report { get { return "Fejlrapport"; } }
		public string Delay { get { return "Juster ETA"; } }
		public string Deplot { get { return "Lang pause"; } }
		/// <summary>
		/// Index 0 and index 1 fill the two slots in order. Both arguments are needed for
		/// string.Format to succeed.
		/// </summary>
		public string Deplot_in { get { return "Lang pause {0} i {1}"; } }
		public string Destination { get { return "Destination"; } }
		public string Device { get { return "Enhed"; } }
		public string Device_Information { get { return "Information om enheder"; } }
		public string Device_Verification { get { return "Device Verification"; } }
		public string Devices { get { return "Enheder"; } }
		public string Different_Payment_Method { get { return "Skift betalingsmetode"; } }
		public string Disallowed_Roster_Area_Deplotted { get { return "Du er blevet fjernet fra distrikt, fordi den aktuelle liste ikke tillader rangering";	} }
		public string Disclaimer { get { return "Ansvarsfraskrivelse"; } }
		public string Disconnect { get { return "Afbryd"; } }
		public string Disconnected { get { return "Afbrudt"; } }
		/// <summary>
		/// A short label ending in a colon and a space, so a distance value can be appended right
		/// after it.
		/// </summary>
		public string Dist { get { return "Dist.: "; } }
        public string Distance { get { return "Distance"; } }
		public string Do_you_want_to_log_off { get { return "Vil du logge af?"; } }
		public string Do_you_wish_to_cancel_this_midtrip_payment { get { return "Vil du annullere midtvejs-/forudbetaling?"; } }
		/// <summary>
		/// Returns the same text as the midtrip-payment question above, from a separate literal.
		/// </summary>
		public string Do_you_wish_to_cancel_this_multihire_rideshare_payment { get { return "Vil du annullere midtvejs-/forudbetaling?"; } }
		public string Driver { get { return "Chauffør"; } }
		public string Driver_Destination { get { return "Driver Destination"; } }
		public string Driver_Information { get { return "Chauffør information"; } }
		public string Driver_Number_and_PIN_are_required { get { return "Chaufførnummer og PIN kode er påkrævet."; } }
		/// <summary>
		/// Evaluated on every read rather than cached. When GlobalState.IsPhone is true the result
		/// is the short "Portal", and when it is false it is "Chauffør portal". A flag change is
		/// picked up at the next access.
		/// </summary>
		public string Driver_Portal { get { return GlobalState.IsPhone ? "Portal" : "Chauffør portal"; } }
		public string Driver_Receipt { get { return "Chaufførkvittering"; } }
		public string Driver_Set_Price_Has_Expired { get { return "Chauffør fastsat pris er udløbet"; } }
		public string Drop_Off { get { return "Afsætning"; } }
		/// <summary>
		/// Ends with "# " and has no placeholder, so a trip number appended after it completes the
		/// sentence.
		/// </summary>
		public string Duplicate_transaction_Card_used_for_trip { get { return "Dupliker transaktion: Kort anvendt ved tur # "; } }
		public string Duration { get { return "Varighed"; } }
		public string Email { get { return "Email"; } }
		public string Enable { get { return "Enable"; } }
		public string Enable_Meter_Announcements { get { return "Aktiver taxametermeddelelser"; } }
		public string End { get { return "Slut"; } }
		public string End_Of_Shift_Reconciliation { get { return "Vagtslut afstemning"; } }
		public string End_Of_Trip { get { return "Slut på tur"; } }
		public string Enter_a_valid_Area { get { return "Indtast et gyldigt distrikt"; } }
		/// <summary>
		/// Ends with "#" and has no placeholder. The driver number appears only if the caller
		/// appends it.
		/// </summary>
		public string Enter_Driver_Number { get { return "Indfør chauffør #";   } }
		public string Enter_Passenger_Verification_Code_to_proceed { get { return "Enter Passenger Verification Code to proceed"; } }
		public string Enter_PIN { get { return "Indtast PIN kode"; } }
		public string Enter_PIN_to_modify_connection_settings { get { return "Indtast PIN kode for at ændre forbindelsesindstillinger"; } }
		public string Enter_PIN_to_modify_settings { get { return "Indtast PIN kode for at ændre indstillinger"; } }
		public string Enter_Registration_Number { get { return "Enter Registration #"; } }
		public string Enter_Security_Code { get { return "Indtast sikkerhedskode"; } }
		public string Enter_Split { get { return "Indtast split";	} }
		public string Enter_Tip { get { return "Indtast Tips"; } }
		public string Error { get { return "Error"; } }
		public string Error_Applying_Card_Payment { get { return "Fejl ved tilføjelse af kortbetaling"; } }
		public string ETA { get { return "ETA"; } }
		public string Exit { get { return "Exit/Luk"; } }
		public string Expand_Fare_Calculator { get { return "Expand Fare Calculator"; } }
		public string Expand_Meter { get { return "Udvid taxameter"; } }
		/// <summary>
		/// The MM/YY hint matches the ranges stated by the two messages that follow: months 01 to
		/// 12 and years 00 to 99.
		/// </summary>
		public string Expiration_MMYY { get { return "Udløbsdato (MM/YY)"; } }
		public string Expiration_month_must_be_between_01_and_12 { get { return "Udløbsmåned skal være mellem 01 og 12"; } }
		public string Expiration_Year_must_be_between_00_and_99 { get { return "Udløbsår skal være mellem 00 og 99"; } }
        public string Expires { get { return "Udløber"; } }
        public string Extend { get { return "Udvid"; } }
		public string External { get { return "Ekstern"; } }
		public string External_Availability_status_change_failednPlease_try_again_later { get { return "Ekstern tilgængelighedsstatus fejlede\nPrøv venligst igen senere"; } }
		public string External_System { get { return "Eksternt system"; } }
		public string Ext_System { get { return "Eksternt system"; } }
		public string Extras { get { return "Ekstra"; } }
		public string Fake_GPS_Detected { get { return "Falsk GPS opdaget"; } }
		public string Fake_GPS_Detected_Unable_to_Plot { get { return "Falsk GPS blev fundet. Ikke muligt at tilmelde distrikt"; } }
		public string Fare { get { return "Kørselspris"; } }
		/// <summary>
		/// Returns the value of Subtotal instead of its own literal. A change to Subtotal's text
		/// therefore also changes Fare_Breakdown.
		/// </summary>
		public string Fare_Breakdown { get { return Subtotal; } }
		public string Fare_Calculator { get { return "Fare Calculator"; } }
		public string Fare_Dist_m { get { return "Billetafstand (m):"; } }
		public string Fare_Select_Instructions { get { return "Vælg tariff for det næste ben i turen"; } }
		/// <summary>
		/// Ends with a colon and two spaces. A value appended after it is separated by both spaces.
		/// </summary>
		public string Fare_Time_s { get { return "Fare Time (s):  "; } }
		public string Fare_Type { get { return "Fare Type "; } }
		public string Fee { get { return "Gebyr"; } }
		public string Fees { get { return "Gebyrer"; } }
		public string Finalize { get { return "Færdiggør"; } }
		public string Finalize_MidTrip_Payment { get { return "Afslut midtvejs-/forudbetaling"; } }
		public string Finalize_MultiHire_Rideshare_Payment { get { return "Afslut midtvejs-/forudbetaling"; } }
		public string Finalize_Price { get { return "Samlet pris"; } }
		public string First_to_request_wins { get { return "Første der byder, vinder!"; } }
		public string Fixed_Price { get { return "Fastpris"; } }
		public string Flagfall { get { return "Startpris"; } }
		/// <summary>
		/// Ends with a colon and a space. The count of metres is appended after it, since the text
		/// has no placeholder.
		/// </summary>
		public string Flag_Fall_m { get { return "Antal meter inkl. i startpris (m): "; } }
		public string Fleet { get { return "Flåde"; } }
		public string Fleet_Abbreviation { get { return "F"; } }
		public string For { get { return "for"; } }
		public string Foreign_Currency { get { return "Valuta";	} }
		public string ForgotPIN { get { return "Glemt PIN"; } }
		public string Forward_Plot { get { return "Snart ledig"; } }
		/// <summary>
		/// Uses index 0 twice. Composite formatting allows reuse, so one argument fills both
		/// places: with 4 the sentence names district 4 in each spot.
		/// </summary>
		public string Forward_plotting_into { get { return "Snart ledig i distrikt {0} vil automatisk tildele dig en position, så snart du er indenfor distrikt {0}"; } }
        public string Free { get { return "Gratis"; } }
		/// <summary>
		/// Starts with a space and is meant to follow a distance or count, just like from_pickup
		/// below it.
		/// </summary>
		public string from_here { get { return " herfra"; } }
        public string from_pickup { get { return " from pickup"; } }
        public string Full_Fare { get { return "Fuld pris"; } }
		public string Gantry_Name { get { return "Gantry Name"; } }
		/// <summary>
		/// Go_Off_Duty returns the same text as Deplot, and Go_On_Duty, On_Duty, Available and
		/// Vacant share another word. Each is a separate literal.
		/// </summary>
		public string Go_Off_Duty { get { return "Lang pause"; } }
		public string Go_Offline { get { return "Gå Offline"; } }
		public string Go_On_Duty { get { return "Ledig"; } }
        public string On_External_Trip { get { return "På ekstern tur"; } }
        public string Go_On_Hold { get { return "Kort Pause"; } }
		public string Go_Time_Off { get { return "Go Time Off"; } }
		public string Go_Time_On { get { return "Go Time On"; } }
		public string Google_Play_Services_Error { get { return "Google Play fejl"; } }
		public string Google_Play_Services_Update_in_progress { get { return "En Google Play Service update er måske i gang"; } }
		public string Google_Play_Services_These_updates_take_five_min { get { return "Opdatering tager typisk 5 minutter"; } }
		public string Google_Play_Services_The_Driver_App_will_now_Close { get { return "Chauffør App vil nu lukke. Prøv venligst igen om lidt"; } }
		public string Google_Play_Services_Sorry_Unsupported_Device { get { return "Beklager, denne enhed er ikke understøttet"; } }
		public string GPS_Disconnected { get { return "GPS er ikke forbundet"; } }
		public string GPS_Disconnected_Unable_to_request_trips { get { return "GPS er ikke forbundet. Du kan ikke anmode om GPS-ture"; } }
		public string GPS_Hail { get { return "GPS tur"; } }
		public string GPS_is_disconnected { get { return "GPS ikke forbundet"; } }
		/// <summary>
		/// Starts with a space so it can follow a name directly. has_expired works the same way,
		/// while is_expired below uses a placeholder instead.
		/// </summary>
		public string has_been_updated { get { return " er blevet opdateret";	} }
		public string has_expired { get { return " er udløbet"; } }
		public string Hide_Fare_Calc { get { return "Hide Fare Calc"; } }
		public string Hide_Meter { get { return "Hide Meter"; } }
        public string Hired { get { return "Besatte"; } }
        public string History { get { return "Historik"; } }
        public string Hold { get { return "Hold"; } }
		public string Home { get { return "Hjem";	} }
		public string Home_button_position { get { return "Hjem-knap position";	} }
		public string Hot_Plot { get { return "Attraktiv placering"; } }
		public string Hot_Zones { get { return "Attraktive zoner"; } }
		/// <summary>
		/// One index for the area whose position would be lost. For 3 the sentence names position 3
		/// in "din position i 3".
		/// </summary>
		public string If_you_Go_Off_Duty_you_will_lose_your_plot_position_in { get { return "Hvis du vælger lang pause, vil du miste din position i {0} og vil ikke blive tildelt ture."; } }
		public string If_you_go_Off_Duty_you_will_not_be_available_for_any_dispatched_trips { get { return "Hvis du ikke er ledig, vil du ikke blive tildelt ture"; } }
		/// <summary>
		/// The single index is the area that would no longer be joined automatically.
		/// </summary>
		public string If_you_Remove_Forward_Plot_you_will_not_automatically_be_plotted_into { get { return "Hvis du fjerner snart ledig, vil du ikke automatisk blive tilmeldt til {0} når du er indenfor distriktet, men vil fortsætte med at modtage GPS-ture"; } }
		/// <summary>
		/// Index 0 is the area where the queue place would be lost. Like the other one-index
		/// messages, it needs exactly one argument to format.
		/// </summary>
		public string If_you_Remove_Plot_you_will_lose_your_current_plot_in_X_but_you_will_be_available_for_GPS_trips { get { return "Hvis du afmelder køposition vil du miste din plads i {0}, men vil fortsat modtage GPS-ture."; } }
        public string Do_you_wish_to_remove_your_Soon_To_Clear_Plot { get { return "Do you wish to remove your Soon-To-Clear Plot?"; } }
        public string Ignore { get { return "Ignorer"; } }
		public string Sybeno_SN { get { return "Verifone S/N: "; } }
		public string Ignition_Status { get { return "Tændingsstatus"; } }
		public string Include_Abbreviation { get { return "Incl."; } }
		public string Install { get { return "Installer"; } }
		public string Invalid_Account_Card { get { return "Ugyldigt konto kort"; } }
        /// <summary>
        /// Index 0 follows "Udløb:". The entered expiry value is shown as given, because the
        /// pattern applies no date format of its own.
        /// </summary>
        public string Invalid_expiration_date { get { return "Ugyldig udløbsdato. Udløb: {0}"; } }
        public string Invalid_expiration_month { get { return "Ugyldig udløbsmåned"; } }
		public string Invalid_expiration_year { get { return "Ugyldigt udløbsår"; } }
        public string Invalid_odometer_reading { get { return "Ugyldig odometer læsning"; } }
        public string Invalid_Security_Code { get { return "Ugyldig sikkerhedskode"; } }
        /// <summary>
        /// Places the value before the fixed words through {0}. has_expired gives the same meaning
        /// as a suffix to be concatenated.
        /// </summary>
        public string is_expired { get { return "{0} er udløbet"; } }
		public string Is_the_car_in_working_order { get { return "Er bilen i funktionsdygtig tilstand?"; } }
        /// <summary>
        /// Index 0 is the entered text that failed validation. It is inserted at the start of the
        /// message.
        /// </summary>
        public string is_not_a_valid_area_or_rank { get { return "{0} er ikke et gyldigt distrikt eller rangering"; } }
		public string Job_History { get { return "Jobhistorik"; } }
		public string Kilometers_short { get { return "km"; } }
        /// <summary>
        /// Index 0 names the language that text-to-speech could not use. It is inserted at the
        /// start of the message.
        /// </summary>
        public string Language_is_not_supported_Text_To_Speech_functionality_will_not_be_available { get { return "{0} language is not supported. Text-To-Speech functionality will not be available"; } }
        public string Last_entered_Odometer { get { return "Sidst indtastet kilometerstand"; } }
		public string Levies { get { return "Afgifter"; } }
        public string Lifetime_Totals { get { return "Lifetime Totals"; } }
        public string List { get { return "Liste"; } }
        public string Local_Destination { get { return "Local Destination"; } }
        public string Locate { get { return "Lokaliser"; } }
		public string Location_is_approximate_only { get { return "Placeringen er kun omtrentlig"; } }
		public string Location_is_approximate_only_Navigation_not_available { get { return "Placeringen er kun omtrentlig: Navigation ikke tilgængelig"; } }
		public string Log_In { get { return "Log på"; } }
		public string Log_In_Offline { get { return "Offline Log ind"; } }
		public string Log_Off { get { return "Log af"; } }
        public string Login { get { return "Login"; } }
        public string Login_Failed { get { return "Login mislykkedes"; } }
		public string Logoff_Unavailable { get { return "Logoff Unavailable"; } }
		public string Loading { get { return "Loading..."; } }
		public string No_base_connectivity { get { return "Ingen forbindelse til central"; } }
		public string Manual_Extras { get { return "Manuelle ekstra"; } }
		public string Manual_Plot { get { return "Manuel placering"; } }
		public string Map { get { return "Kort"; } }
		public string Map_Plot { get { return "Plot skærm"; } }
		public string Map_Theme { get { return "Map Theme"; } }
		/// <summary>
		/// The embedded newline splits the label across two lines.
		/// </summary>
		public string Mark_All_as_Read { get { return "Marker alle\nLæst"; } }
		public string Maximum { get { return "Maksimum"; } }
		public string Maximum_account_payments_exceeded { get { return "Maximum kontobetalinger overskredet"; } }
		public string Merchant_ID { get { return "Merchant ID"; } }
		public string Message { get { return "Besked"; } }
		public string Message_Car { get { return "Send vognbesked"; } }
		public string Message_History { get { return "Besked historik"; } }
		public string Messages { get { return "Beskeder"; } }
		public string Message_to_base { get { return "Besked til central"; } }
		/// <summary>
		/// Reads GlobalState.IsPhone on each access. On a phone the newline splits the word over
		/// two lines, and otherwise it is one word.
		/// </summary>
		public string Meter { get { return GlobalState.IsPhone ? "Taxa\nmeter" : "Taxameter"; } }
        public string Meter_Totals { get { return "Meter Totals"; } }
        public string Meter_Short { get { return "Meter"; } }
		public string Meter_announcements_on { get { return "Taxameterannonceringer til"; } }
		public string Meter_announcements_off { get { return "Taxameterannonceringer fra"; } }
		public string Meter_engaged { get { return "Taxameter startet"; } }
		public string Meter_Off { get { return "Taxameter fra"; } }
		public string Meter_Off_Short { get { return "Meter fra"; } }
		/// <summary>
		/// The newline puts the question on its own line below the statement.
		/// </summary>
		public string Meter_off_with_less_than_100_meters_driven { get { return "Taxameter stoppet inden du har kørt 100 meter \nÅrsag?"; } }
		public string Meter_On { get { return "Taxameter på"; } }
		public string Meter_On_Short { get { return "Meter på"; } }
		public string Meter_price { get { return "Taxameterpris"; } }
		public string Meter_price_before_correction { get { return "Taxameterpris før rettelse"; } }
		public string MidTripPayment { get { return "Midtvejs-/forudbetaling"; } }
		public string Minutes_Short { get { return "min."; } }
		public string Missing_Fields { get { return "Manglende felter"; } }
		public string Mobile_Supervisor { get { return "Mobil Supervisor"; } }
		public string Mobile_Super { get { return "Mobil Super"; } }
		public string Modify { get { return "Ændre"; } }
		public string Modify_Price { get { return "Ændre pris"; } }
		public string Modify_Settings { get { return "Ændre indstillinger"; } }
		public string Move_To_Next_Stop { get { return "Flyt til næste stop"; } }
		public string MULTIDROP { get { return "MULTIDROP"; } }
		public string Multi_Hire_Dropoff { get { return "Multi-Hire Dropoff"; } }
		public string Start_Multi_Hire { get { return "Start Multi-Hire Trip"; } }
		public string Multi_Hire_Total { get { return "Multi-Hire Total"; } }
		public string My_Trips { get { return "Mine ture"; } }
		public string Navigate_short { get { return "Nav"; } }
		public string Navigate { get { return "Naviger"; } }
		public string Navigation { get { return "Navigation"; } }
		public string Network { get { return "Netværk"; } }
		public string New_Message { get { return "Ny besked"; } }
		public string New_Msg { get { return "Ny besked"; } }
		public string New_PIN { get { return "Ny PIN"; } }
		public string New_PIN_Confirmation_does_not_match_New_PIN { get { return "Ny PIN bekræftelse matcher ikke ny PIN"; } }
		public string Next { get { return "Næste"; } }
		public string Next_Trip { get { return "Næste tur"; } }
		public string Night { get { return "Night"; } }
		public string No { get { return "Nej"; } }
		public string No_advance_bookings_are_presently_available { get { return "Ingen avancerede bookings er tilgængelige."; } }
		public string No_automatic_action_will_occur_when_you_exit_your_plotted_area_boundary_or_plot_restriction_perimeter { get { return "Du vil ikke kunne modtage automatiske aktioner, når du forlader dit tilmeldte distrikt"; } }
		public string Cannot_apply_card_payment_to_current_job { get { return "Ingen kort til opdatering blev fundet"; } }
		public string No_Conditions { get { return "Ingen egenskaber"; } }
		public string No_Device_Selected { get { return "Ingen enhed valgt"; } }
		public string No_GPS_Signal { get { return "Intet GPS signal"; } }
		public string No_GPS_Signal_Unable_to_Plot { get { return "Intet GPS signal. Kan ikke tilmelde distrikt"; } }
		public string No_Job_Conditions { get { return "Ingen jobegenskaber"; } }
		public string No_messages_available_at_this_time { get { return "Der er ingen tilgængelige beskeder på nuværende tidpunkt"; } }
		/// <summary>
		/// Combines two facts in one sentence: the lost meter connection and the removal from the
		/// district.
		/// </summary>
		public string No_Meter_Connection_Deplotted { get { return "Ingen taxameterforbindelse. Du er blevet fjernet fra distrikt"; } }
		public string No_queries_available_at_this_time { get { return "Der er ingen tilgængelige forespørgsler på dette tidspunkt"; } }
		public string No_Show { get { return "No Show";	} }
		public string No_Show_option_will_become_available_in { get { return "Forgæves option vil være tilgængelig om"; } }
		public string No_Show_Charge { get { return "No Show gebyr"; } }
		public string No_Show_Charge_Trip { get { return "No Show Charge Trip"; } }
		public string No_Show_Trips { get { return "Fejlture"; } }
		public string No_Split { get { return "Ingen split"; } }
		public string No_stats_for_Area { get { return "Ingen statistikker for distrikt"; } }
		public string No_trips_are_presently_available_for_request { get { return "Der findes ingen aktive ture"; } }
		public string None { get { return "Ingen"; } }
		public string Not_Accepted { get { return "Ikke accepteret"; } }
        public string Not_allowed_to_go_On_Hold_currently { get { return "Det er på nuværende tidspunkt ikke tilladt at gå i pause"; } }
        public string Not_now { get { return "Ikke nu"; } }
		public string Now { get { return "Nu"; } }
		public string Number { get { return "Nummer"; } }
		public string Number_of_fixed_price_corrected_jobs_Short { get { return "Antal fastpris rettede"; } }
		public string Fixed_Price_JobOffer_Include_All_Message { get { return "NOTE: Fixed price accounts for all applicable fees and road tolls"; } }
		public string Fixed_Price_JobOffer_Add_Extras_Message { get { return "NOTE: Levies and/or Tolls will be added on top of the Fixed Price"; } }
		public string Fixed_Price_Set_Price_Include_All_Message { get { return "NOTE: When setting the price for a job, please ensure to account for all applicable fees and road tolls. Thank you."; } }
		public string Fixed_Price_Set_Price_Add_Extras_Message { get { return "NOTE: Please inform passenger that this price doesn't include levies and/or tolls"; } }
		public string Odom_Dist_m { get { return "Distance (m): "; } }
		public string Off_Duty { get { return "Ikke på vagt"; } }
		public string Offline_Mode { get { return "Offline"; } }
		public string Offline_Mode_Plot_Not_Available { get { return "Placering ikke muligt i offline tilstand"; }  }
		public string Only_allowed_to_do_an_offline_logon_if_there_has_been_a_succesfull_online_login_before { get { return "Det er kun tilladt at lave offline log på, hvis der tidligere har være en succesfuld online log på"; } }
		/// <summary>
		/// On_Duty repeats the literal used by Available, Go_On_Duty and Vacant. Changing the
		/// wording means editing each one.
		/// </summary>
		public string On_Duty { get { return "Ledig"; } }
		public string On_Duty_Confirmation_Timer_Expired { get { return "Timer for log på er udløbet"; } }
		/// <summary>
		/// On_Hold and Break return the same word. Go_On_Hold uses a longer phrase.
		/// </summary>
		public string On_Hold { get { return "Pause"; } }
		public string On_Job { get { return "På job"; } }
		public string On_Penalty_Unable_to_request_trips { get { return "Du har straf. Det er derfor ikke muligt at anmode om ture"; } }
		public string On_Trip { get { return "På tur"; } }
		public string Open_App_Settings { get { return "Åben app indstillinger";	} }
		public string Open_Bluetooth_Settings { get { return "Bluetooth\nindstillinger";	} }
		public string Options { get { return "Indstillinger"; } }
		public string Order { get { return "Ordre";	} }
        public string OS_Version { get { return "Operativsystem version: "; } }
        public string Pages { get { return "Sider: "; } }
		public string Passengers { get { return "Passagerer"; } }
		public string Passenger_Type { get { return "Passagertype"; } }
		public string Passenger_Type_Abbr { get { return "Pass type"; } }
		public string Passengers_Extras { get { return "Ekstra"; } }
		public string Passengers_Extras_Instructions { get { return "Please select the extras that apply for this"; } }
		public string Passenger_On_Board { get { return "Passenger On Board"; } }
		public string Passenger_Select_Instructions { get { return "Indtast venligst det korrekte antal passagerer for den næste del af turen"; } }
		public string Past_Job { get { return "Forrige job"; } }
		public string Past_Trip { get { return "Forrige tur"; } }
		public string Password { get { return "Kodeord";	} }
		public string Payment_Abbreviation { get { return "B"; } }
		public string Payment_Authorized { get { return "Betaling autoriseret"; } }
		public string Payment_Due { get { return "Til betaling"; } }
		public string Payment_Rejected { get { return "Betaling afvist"; } }
		public string Payment_Share { get { return "Delbetaling"; } }
		public string Payment_Sucessfully_Reversed { get { return "Betaling er tilbageført"; } }
		public string Payment_Terminal_Error { get { return "Fejl betalingsterminal"; } }
        public string Payment_Account_Error_Could_not_parse_XML_response { get { return "Konto betalingsfejl: Kan ikke overføre svar"; } }
        public string Payment_Terminal { get { return "Betalingsterminal"; } }
		public string Payment_Terminal_SN { get { return "Betalingsterminal serienummer: "; } }
        /// <summary>
        /// Index 0 is the earlier serial number and index 1 the new one, in "fra {0} til {1}".
        /// Passing them in the other order reverses the message. The double newlines separate three
        /// paragraphs.
        /// </summary>
        public string Payment_Terminal_SN_Changed { get { return "Betalingsterminalens serienummer er ændret siden sidst (fra {0} til {1}).\n\nDet kunne tyde på at der er rodet ved betalingsterminalen.\n\nHvis betalingsterminalen lovmæssigt er ændret, kan denne besked ignoreres"; } }
        public string Pay { get { return "Betal"; } }
		public string Payment_Approved { get { return "Betaling godkendt";	} }
		public string Payments { get { return "Betalinger";	} }
		/// <summary>
		/// Both titles return the value of Payments rather than their own literals. Changing
		/// Payments' text changes both.
		/// </summary>
		public string Payments_View_Title { get { return Payments; } }
		public string Payments_View_Hide_Fare_Breakdown_Title { get { return Payments; } }
		public string Pending_Payments { get { return "Ventende betalinger"; } }
		public string Pending_Splits { get { return "Afventende split"; } }
		public string Perform { get { return "Udfør"; } }
		public string Performed { get { return "Udført"; } }
		public string Permissions { get { return "Tilladelse";} }
		public string Permission_Bluetooth { get { return "Bluetooth - Nearby devices";} }
		public string Permission_Bluetooth_Tethering { get { return "Bluetooth Tethering";} }
		public string Permission_Bypass { get { return "Omgå tilladelse";} }
		public string Permissions_Required { get { return "Tilladelse Påkrævet"; } }
		/// <summary>
		/// The single quotes are ordinary characters inside a C# string and in composite
		/// formatting, so they need no escaping.
		/// </summary>
		public string Permissions_Fallback_Instructions { get { return "Note: Hvis 'Anmod tilladelse' knappen ikke fungerer, kan valg af tilladelser tilgås via 'Åben App indstillinger' knappen";} }
		public string Permission_ForegroundLocation { get { return "Lokation While In Use";} }
		public string Permission_BackgroundLocation { get { return "Background Lokation";} }
		public string Permission_External_Storage { get { return "Fil lager/bruges ikke";} }
		public string Permission_Phone_State { get { return "Telefonopkald"; } }
		public string Permission_Audio_Recording { get { return "Lydoptagelse"; } }
		public string Permission_Install_Packages { get { return "Installer opdateringer\n(App genstarte påkrævet)"; } }
		public string Permission_Appear_On_Top { get { return "Tillad overlay"; } }
		public string Permission_Stopping_App_Rationale { get { return "Genstart app'en for at fortsætte"; } }
		public string Phone { get { return "Telefon"; } }
		/// <summary>
		/// Pick_Up and Pickup return the same text from separate literals.
		/// </summary>
		public string Pick_Up { get { return "Afhent"; } }
		public string Picked_Up { get { return "Afhentet"; } }
		public string Pickup { get { return "Afhent"; } }
		public string PIN_change_was_successful { get { return "PIN ændring OK"; } }
        public string PIN_Reset_Confirmation { get { return "Dette vil medføre at der sendes et PIN reset link til din registrerede e-mail eller mobiltelefon. Følg instruktionen for at danne en ny PIN.\nVil du fortsætte?"; } }
        public string Pin_validation_failed_offline_mode { get { return "PIN kode validering er fejlet i offline tilstand"; } }
        public string Please_log_in_with_the_PIN_that_you_last_used_on_this_device { get { return "Log på med PIN koden, der sidst blev anvendt på denne enhed"; } }
		public string Please_Call_the_Number_below_and_quote_the_details { get { return "Ring til nummeret nedenfor og angiv detaljerne"; } }
		public string Please_Confirm_the_No_Job { get { return "Bekræft forgæves tur"; } }
        /// <summary>
        /// The newline moves the time label onto its own line. The text ends after the colon with
        /// no placeholder, so a time value has to be appended.
        /// </summary>
        public string Please_confirm_you_are_On_Duty_n_Time_before_going_Off_Duty { get { return "Bekræft at du er på vagt\nTid til vagtslut:"; } }
        /// <summary>
        /// Ends with "Tid til: " and no placeholder. The remaining time must be concatenated after
        /// the trailing space.
        /// </summary>
        public string Please_confirm_your_plot_n_Time_before_deplot { get { return "Bekræft din placering\nTid til: "; } }
        public string Please_contact_your_Dispatch_Provider_for_these_details { get { return "Kontakt venligst centralen for disse detaljer"; } }
		public string Please_enter_a_Vehicle_Name_or_Area_Number { get { return "Indfør venligst et vognnummer eller et distriktsnummer"; } }
        public string Please_enter_the_current_odometer_reading { get { return "Angiv den aktuelle måling af vognens kilometertæller"; } }
        public string Please_grant_location_access { get { return "Please grant location access to access the available dispatch systems in your area"; } }
		/// <summary>
		/// A single index for the place to leave. Cannot_plot_x_currently_n_Please_leave_x above
		/// carries the same request as its second line.
		/// </summary>
		public string Please_leave_x { get { return "Venligst forlad {0}"; } }
		public string Please_let_the_customer_sign_the_printed_receipt_and_validate_it_against_the_signature_on_the_card { get { return "Bed venligst kunden om at underskrive og valider mod kortets underskrift"; } }
		public string Please_proceed_to_the_payment_page_before_attempting_to_make_a_payment { get { return "Fortsæt venligst til betalingssiden for gennemførelse af betaling"; } }
		public string Please_read_and_accept_nthe_disclaimer_to_continue { get { return "Læs og accepter ansvarsfraskrivelsen\nfor at fortsætte"; } }
		public string Please_read_and_accept_the_disclaimer_to_continue { get { return "Læs og accepter ansvarsfraskrivelsen for at fortsætte"; } }
		public string Please_read_and_accept_the_terms_and_conditions_to_continue { get { return "Læs og accepter vilkår og betingelser for at fortsætte"; } }
		/// <summary>
		/// Ends with "konto " and a trailing space, so an account identifier can be appended
		/// directly.
		/// </summary>
		public string Please_swipe_or_enter_a_valid_card_for_Account { get { return "Venligst swipe eller indfør et gyldigt kort for konto "; } }
		public string Please_Taxi_To_The_Main_Rank { get { return "Kør til taxastand"; } }
		public string Please_Taxi_To_The_Feeder_Rank { get { return "Kør til feeder taxastand";	} }
        public string Login_With_Meter { get { return "Please swipe your card on the meter to logon."; } }
		/// <summary>
		/// The trailing space separates the version number that is appended after it.
		/// </summary>
		public string Please_update_to_version { get { return "Opdater venligst til version ";	} }
		public string Please_use_a_valid_card_for_account { get { return "Anvend venligst et gyldigt kort"; } }
		public string Plot { get { return "Plot"; } }
		public string Plot_Confirmation_Timer_Expired { get { return "Plot tid udløbet"; } }
		public string Plot_Penalty { get { return "Plot straf"; } }
		public string Plot_Unavailable { get { return "Plot ikke muligt"; } }
		public string Plot_Unavailable_on_External_Trip { get { return "Plot ikke muligt på denne tur"; } }
		public string Plotted_Vehicles { get { return "Plot-placeringer"; } }
		/// <summary>
		/// Index 0 is the area where a position would be gained and index 1 the place where the
		/// current one would be lost. Swapping the arguments swaps their meaning in the sentence.
		/// </summary>
		public string Plotting_will_give_your { get { return "Plot vil give dig en position i distrikt {0}, men du vil miste din nuværende position i {1}."; } }
		public string Points { get { return "Point"; } }
		public string Port { get { return "Port nummer"; } }
		/// <summary>
		/// Two indexes separated by a space. With "D" and 3 the result is "Position D 3".
		/// </summary>
		public string Position_n { get { return "Position {0} {1}"; } }
		/// <summary>
		/// Index 0 is the earlier reading and index 1 the current one. With 1200 and 900, the text
		/// shows "Forrige læsning var: 1200." and ends with "(900)." The newlines split it into
		/// separate lines.
		/// </summary>
		public string Possible_invalid_odometer_reading { get { return "Mulig ugyldig kilometerstand\n\nForrige læsning var: {0}. \nTryk på Tilbage for at indtaste igen eller\nTrykke på Fortsæt for at gemme den aktuelle læsning ({1})."; } }
		public string Press_button_in_the_topright_corner_to_activate { get { return "Tryk på knappen øverst i højre hjørne for at aktivere"; } }
		public string Press_the_button_in_the_topright_corner_of_the_screen_to_activate_silent_alarm { get { return "Tryk på knappen i øverste højre hjørne af skærmen for at aktivere stille alarm"; } }
		public string Present { get { return "Nuværende"; } }
		public string Previous { get { return "Forrige"; } }
		public string Price { get { return "Pris"; } }
		public string Primary_Fleet { get { return "Primær flåde:"; } }
		public string Print { get { return "Print";	} }
		public string Printing { get { return "Udskrivning..."; } }
		public string Print_Job_Sheet { get { return "Print job rapport"; } }
		public string Print_Summary_Report { get { return "Print summeringsrapport"; } }
		public string Points_Plot { get { return "Plotpoint"; } }
		public string Priority_Forward_Plot { get { return "Prioriter snart ledig: "; } }
		public string Product_Abbreviation { get { return "P"; } }
		public string Promotion { get { return "Kampagne"; } }
		public string Promotion_Code { get { return "Kampagnekode"; } }
		public string Promotion_code_is_invalid { get { return "Kampagnekode er ugyldig"; } }
		public string Promotion_requires_user_email { get { return "Kampagne kræver kunde e-mail"; } }
		public string Promotion_Short { get { return "Kampagne"; } }
		/// <summary>
		/// Lowercase fragment without padding. value below follows the same style.
		/// </summary>
		public string property { get { return "egenskab";	} }
		public string Query { get { return "Anmod";	} }
		public string Question { get { return "Spørgsmål"; } }
		public string Rank { get { return "Rangering";	} }
		public string Rank_Abbr { get { return "R"; } }
		public string Rank_Forward_Plot_not_allowed { get { return "Rangering af snart ledig ikke tilladt"; } }
		public string RCCI { get { return "RCCI"; } }
		/// <summary>
		/// Index 0 is the passenger type whose amount is collected.
		/// </summary>
		public string Received_Amount_From_PassengerType { get { return "Modtag beløb fra {0}";	} }
		public string Received_Fare { get { return "Modtaget pris"; } }
		/// <summary>
		/// Two indexes follow "i": index 0, a space, then index 1, so with "D" and 4 the ending is
		/// "i D 4."
		/// </summary>
		public string Received_Short_Job_Reward_In_Area_Rank { get { return "Du har modtaget en kort placeringsbelønning i {0} {1}.";	} }
		public string Refresh { get { return "Refresh"; } }
		public string Car_Registration_Number {  get { return "Rego #"; } }
		/// <summary>
		/// Enter_Car_Registration_Number and Enter_Registration_Number return the same text from
		/// separate literals.
		/// </summary>
		public string Enter_Car_Registration_Number { get { return "Enter Registration #"; } }
		public string Reject_Penalty { get { return "Straf:"; } }
		public string Rejected_Trips { get { return "Afvisninger"; } }
		public string Remainder { get { return "Rest til betaling"; } }
		public string Remainder_Due { get { return "Rest til betaling"; } }
		public string Remove { get { return "Fjern"; } }
		public string Remove_Account { get { return "Fjern konto"; } }
		public string Remove_Booking_Account { get { return "Remove Booking Account"; } }
		public string Remove_Card { get { return "Fjern kort"; } }
		public string Remove_Forward_Plot { get { return "Fjern SNL"; } }
		public string Remove_Forward_Plot_or_Go_Off_Duty { get { return "Fjern SNL eller Log af?"; } }
		public string Remove_Payment_Method { get { return "Fjern betalingsmetode"; } }
		public string Remove_Plot { get { return "Afmeld køposition"; } }
		public string Remove_Plot_or_Go_Off_Duty { get { return "Afmeld køposition eller lang pause?"; } }
		public string Remove_Plot_Additional_Instructions { get { return "Husk at sætte frilygten til eller fra afhængig om du vil tage gadeture."; } }
		public string Remove_PreAuth_Card { get { return "Fjern pre-auth kort"; } }
		public string Remove_PreAuthenticated_Credit_Card { get { return "Fjern pre-authoriseret kreditkort?"; } }
		public string Remove_Promotion { get { return "Fjern kampagnekode"; } }
		public string Remove_Split_Payments { get { return "Fjern splitbetalinger"; } }
		public string Remove_Splits { get { return "Fjern splitbetalinger"; } }
		/// <summary>
		/// Request and Query share the same literal.
		/// </summary>
		public string Request { get { return "Anmod";	} }
		public string Request_Area_Status { get { return "Se distriktsinfo"; } }
		public string Request_Car_Status { get { return "Se vogninfo"; } }
		public string Request_Permission { get { return "Se tilladelser"; } }
		public string Request_Permissions { get { return "Se tilladelser"; } }
		public string Request_trip { get { return "Anmod om tur"; } }
		/// <summary>
		/// Ends with a colon and a space, so a value can be appended directly.
		/// </summary>
		public string Requested { get { return "Anmodning: ";} }
		public string Requested_Arrival { get { return "Anmodet ankomst"; } }
		public string Requested_Pickup { get { return "Anmodet opsamling"; } }
		/// <summary>
		/// Has a space at both ends, so it stays separated from text on either side when joined.
		/// </summary>
		public string Requesting_Trips { get { return " Anmodede ture: "; } }
        public string Resend_Verification_Code { get { return "Resend Verification Code"; } }
        public string Reset { get { return "Nulstil"; } }
		public string Reset_All { get { return "Nulstil alle"; } }
		public string Reset_All_Configuration_Modules { get { return "Nulstil alle konfigurationsmoduler"; } }
		public string Reset_All_Modules { get { return "Nulstil alle moduler"; } }
		public string Reset_Bluetooth { get { return "Genstart Bluetooth"; } }
		public string Reset_Bluetooth_Message { get { return "Bluetooth er genstartet. Vent til Bluetooth-enheder er startet."; } }
		public string Reset_Configuration_Module { get { return "Nulstil konfigurationsmodul:"; } }
		public string Reset_Driver_PIN_request_failed { get { return "Nulstilling af PIN mislykkedes"; } }
		public string Reset_Driver_PIN_request_was_sent_successfully { get { return "Nulstilling af PIN request blev afsendt"; } }
		public string Reset_PIN { get { return "Reset PIN";	} }
		public string Resume { get { return "Genoptag"; } }
		public string Retrieve_Account { get { return "Hent konto"; } }
		public string Retrieve_Account_Details { get { return "Hent kontodetaljer"; } }
		/// <summary>
		/// Ends right after an opening apostrophe, so any value joined to it appears directly
		/// inside that quote.
		/// </summary>
		public string RetrieveConfigSets_Could_not_parse { get { return "RetrieveConfigSets: Kunne ikke fortolke '";	} }
		/// <summary>
		/// Ends with a colon and a space so that the exception text can follow directly.
		/// </summary>
		public string RetrieveConfigSets_unhandled_exception { get { return "RetrieveConfigSets: ubehandlet exception: ";	} }
		public string Retrieve_Trip_Details { get { return "Hent turdetaljer"; } }
		public string Retrieve_Trip_Details_In_Progress { get { return "Henter turdetaljer...";	} }
		public string Retrieving_Shift_Details { get { return "Henter vagtdetaljer...";	} }
		public string Retrieve_Shift_Details_Instructions { get { return "Vagtdetaljer hentes fra taxameter"; } }
		public string Retrieve_Shift_Details_Failed { get { return "Vagtskiftedetaljer fra taxameteret blev ikke modtaget. Check forbindelse til meteret and prøv igen. Log af afslutter uden at hente detaljer fra meteret."; } }
        public string Return_to_boundary_charge_has_started { get { return "Return to boundary charge has started"; } }
        public string Return_to_boundary_charge_has_been_cleared { get { return "Return to boundary charge has been cleared"; } }
        public string Reversal { get { return "Tilbageførsel"; } }
		public string Reversal_Failed { get { return "Tilbageførsel fejlede"; } }
		public string Reverse_Payment { get { return "Tilbageførsel"; } }
		/// <summary>
		/// Returns the same "R" as Rank_Abbr. Where both codes are shown, the letter alone does not
		/// distinguish them.
		/// </summary>
		public string Roster_Abbreviation { get { return "R";	} }
		public string Save_Defect_Report { get { return "Gem fejlrapport"; }  }
		/// <summary>
		/// Ends with a colon and a space so that a setting or result can follow.
		/// </summary>
		public string SaveDriverSettings { get { return "Gem chaufførindstilling: ";	} }
		public string SaveMessageHistory_No_DriverNumber { get { return "SaveMessageHistory: No DriverNumber/bruges ikke"; } }
		public string Save_Signature { get { return "Gem signatur"; } }
		public string In_alarm_test_mode { get { return "Teste alarm uden at alarmere centralen"; } }
		public string Test_alarm_detected { get { return "Teste alarm opdaget"; } }
		public string Security_code_is_required { get { return "Sikkerhedskode er påkrævet"; } }
		/// <summary>
		/// The trailing space separates the word that is appended after it.
		/// </summary>
		public string Select { get { return "Vælg "; } }
		public string Select_an_area_on_the_map_to_plot { get { return "Vælg et distrikt på kortet for at plotte"; } }
		public string Select_Area { get { return "Vælg distrikt"; } }
        public string Select_Dispatch_System { get { return "Select Dispatch System"; } }
        public string Retrieving_dispatch_systems_list_Please_wait { get { return "Retrieving dispatch systems list.\nPlease wait."; } }
        public string Select_Job_Leg { get { return "Vælg deltur";	} }
		public string Select_Meter_Tariff { get { return "Vælg taxameter tarif";	} }
		public string Select_Passengers { get { return "Vælg passagerer"; } }
		public string Send { get { return "Send"; } }
		public string Send_Message { get { return "Send besked"; } }
		public string Send_Vehicle_Report { get { return "Send vognrapport"; } }
		public string Sending_PIN_change_request { get { return "Sender PIN request...";	} }
		public string Service_Abbreviation { get { return "S"; } }
		public string Set_Active { get { return "Sæt aktiv"; } }
		public string Set_Fare { get { return "Sæt pris"; } }
		public string Set_Price { get { return "Sæt pris"; } }
		public string Setting_Driver_Destination_is_not_allowed_for_area_x { get { return "Setting Driver Destination is not allowed for area {0}"; } }
		public string Settings { get { return "Indstillinger";	} }
		public string Settings_Information_Tab { get { return "Info";	} }
		public string Settings_Driver_Tab { get { return "Chauffør"; } }
		public string Settings_Vehicle_Tab { get { return "Vogn"; } }
		public string Settings_Modules_Tab { get { return "Moduler"; } }
		public string Settlement_Driver { get { return "Chaufførafregning"; } }
		public string Settlement_Owner { get { return "Vognmandsafregning"; } }
		public string Setup { get { return "Opsætning"; } }
		public string Shift { get { return "Vagt"; } }
		public string Shift_Details { get { return "Vagtdetaljer"; } }
		public string Show_Advance { get { return "Vis avancerede"; } }
		public string Show_Advance_Bookings { get { return "Vis avancerede bookings"; } }
		public string Show_Area { get { return "Vis distrikt";  } }
		public string Show_Cover { get { return "Vis dækning";  } }
		public string Show_Cover_Jobs { get { return "Vis jobdækning";  } }
		public string Show_Fare_Calc { get { return "Vis prisudregning";  } }
		public string Show_Meter { get { return "Vis taxameter";  } }
		/// <summary>
		/// Show_Statistics_for_Area and Show_Stats_for_Area return identical text. Both end with a
		/// space after the colon for the area name.
		/// </summary>
		public string Show_Statistics_for_Area { get { return "Vis statistikker for distrikt: ";  } }
		public string Show_Stats_for_Area { get { return "Vis statistikker for distrikt: "; } }
		/// <summary>
		/// The spaces before X keep the mark a fixed distance from the words.
		/// </summary>
		public string Sign_Here { get { return "Underskriv venligst her    X";  } }
		public string Signature_Validation { get { return "Underskriftsvalidering";  } }
		public string Silent_Alarm { get { return "Stille alarm";  } }
		public string Softmeter_Report { get { return "Softmeter rapport/bruges ikke";  } }
		public string Softmeter_Tunnel_Entry_Message { get { return "As we enter this tunnel, our GPS signal will be temporarily lost. Your fare will be adjusted for distance traveled and toll fees upon tunnel exit.";  } }
		public string Soon_To_Clear { get { return "Snart ledig";  } }
		public string Sorry_too_slow { get { return "Beklager, for langsom!";  } }
		public string BELBENIA_Payments_Split_Instructions { get { return "Modtag betaling fra passagererne og indtast modtaget beløb";  } }
		public string Space { get { return "plads";  } }
		public string Special_Extras { get { return "Speciel ekstra"; } }
		/// <summary>
		/// Returns the value of None, so changing None's text also changes this one.
		/// </summary>
		public string Special_Extras_None { get { return None; } }
		/// <summary>
		/// Index 0 comes before the fixed word, so an argument of 2 gives "2 Sæt".
		/// </summary>
		public string Special_Extras_Set { get { return "{0} Sæt"; } }
		public string Split_Bill { get { return "Split betaling";  } }
		public string Split_Payment { get { return "Split betaling";  } }
		public string Start { get { return "Start";  } }
		public string Start_Card_Payment { get { return "Start kort betaling";  } }
		/// <summary>
		/// Like Meter, it reads GlobalState.IsPhone on every access. On a phone it breaks
		/// "taxameter" across two lines.
		/// </summary>
		public string Start_Meter { get { return GlobalState.IsPhone ? "Start taxa\nmeter" : "Start taxameter"; } }
		public string Start_Remote_Assistance { get { return "Start Remote-assistance";  } }
		public string Statistics { get { return "Statistikker";  } }
		public string Stats { get { return "Stats";
		  } }
		public string Stats_for_Area { get { return "Statistikker for distrikt ";} }
		public string Status { get { return "Status";  } }
		public string STC { get { return "SNL";  } }
		public string Stop { get { return "Stop";  } }
		/// <summary>
		/// Index 0 is the current stop and index 1 the total. With 2 and 5, string.Format returns
		/// "Stop 2 ud af 5".
		/// </summary>
		public string Stop_n_out_of_n { get { return "Stop {0} ud af {1}";  } }
		public string Stopping_Driver_app { get { return "Stopper chauffør APP";  } }
		public string Street_Hail { get { return "Gadetur"; } }
		public string Street_Hail_Onboard { get { return "Gadetur ombord"; } }
		public string Street_Hail_Timer_Expired { get { return "Gadetur - tid udløbet"; } }
		public string Street_Hail_Timer_has_expired { get { return "Gadetur - tid udløbet. Du har mistet din position i distrikt og din tid som ledig vil blive nulstillet"; } }
        public string Street_Hails { get { return "Gadeture"; } }
		public string Subsidy { get { return "Tilskud"; } }
		public string Subtotal { get { return "Subtotal"; } }
		public string Supported_Devices { get { return "Understøttede enheder"; } }
		public string Supported_Fleets { get { return "Understøttede flåder:"; } }
		public string Swipe_Card { get { return "Swipe kort";  } }
		public string Tap_For_Conditions { get { return "tryk for egenskaber/attributter";  } }
		public string Tariff { get { return "Tariff"; } }
		public string Tax_Abbreviation { get { return "Tax";  } }
		public string Taximeter_is_off_Please_press_Perform_button_to_finalize_booking { get { return "Taxameter er ikke aktivt. Venligst tryk på UDFØR-knap for at færdigøre booking";  } }
		public string Terms_Conditions { get { return "Vilkår & betingelser";  } }
		public string Terms_And_Conditions { get { return "Vilkår og betingelser";  } }
		/// <summary>
		/// Four trailing spaces are part of the returned value. Trimming them changes the spacing
		/// wherever the text is laid out.
		/// </summary>
		public string test { get { return "test    ";  } }
		public string Test_Alarm { get { return "Test Alarm";  } }
		public string The_Driver_App_needs_the_following_permissions_to_work_correctly { get { return "Chauffør APP'en har brug for følgende rettigheder for at virke korrekt";  } }
		public string The_onscreen_meter_button_should_only_be_used_if_the_meter_is_malfunctioningnnDo_you_wish_to_continue { get { return "Taxameterknappen skal kun bruges hvis meteret ikke fungerer.\n\nVil du fortsætte?";  } }
		/// <summary>
		/// Both meter-button warnings carry a double newline that leaves a blank line before the
		/// question.
		/// </summary>
		public string The_onscreen_Meter_Off_button_should_only_be_used_if_the_meter_is_malfunctioningnnDo_you_wish_to_continue { get { return "Taxameterknappen skal kun bruges hvis meteret ikke fungerer..\n\nVil du fortsætte?";  } }
		public string This_card_has_to_be_processed_as_an_account { get { return "Dette kort skal behandles som en kontotur!";  } }
		public string This_cover_job_was_accepted_by_another_taxi { get { return "Dette job blev accepteret af en anden vogn.";  } }
		/// <summary>
		/// The newline puts the instruction to start the taximeter on its own line. The
		/// last-location message below does the same for stopping it.
		/// </summary>
		public string This_is_the_first_trip_locationnPlease_start_the_taximeter { get { return "Dette er første tur lokation.\nStart venligst taxameter";  } }
		public string This_is_the_last_trip_locationnPlease_clear_the_taximeter { get { return "Dette er sidste tur lokation.\nStop venligst taxameter";  } }
        public string This_will_permanently_remove_the_account_from_this_booking { get { return "This will permanently remove the account from this booking"; } }

        public string Time { get { return "Tid";  } }
		public string Time_Available { get { return "Ledig tid"; } }
		public string TIME_OFF { get { return "SLUK TID"; } }
		public string Time_On_Job { get { return "Job varighed:"; } }
		public string Tip { get { return "Drikkepenge"; } }
		public string Tip_Short { get { return "Tip";  } }
		public string Tips { get { return "Tips";  } }
		public string To { get { return "Til";  } }
		public string To_Car { get { return "Til vogn";  } }
		public string To_plot_into_a_new_area { get { return "Vælg på kortet for at tilmelde distrikt";  } }
		/// <summary>
		/// Chooses between two texts each time it is read. When GlobalState.IsPhone is true the
		/// shorter prompt is returned, and otherwise the list-based one.
		/// </summary>
		public string To_plot_into_a_new_area_stats { get { return GlobalState.IsPhone ? "Vælg et distrikt for tilmelding" : "Vælg på listen for at tilmelde dig nyt distrikt";  } }
		public string To_plot_into_an_area { get { return "Vælg på kortet for at tilmelde distrikt";  } }
		/// <summary>
		/// Same phone check as To_plot_into_a_new_area_stats. The desktop text differs only by
		/// leaving out "nyt".
		/// </summary>
		public string To_plot_into_an_area_stats { get { return GlobalState.IsPhone ? "Vælg et distrikt for tilmelding" : "Vælg på listen for at tilmelde dig distrikt";  } }
		public string Tolls { get { return "Afgift/betaling";  } }
		public string Tolls_edit_or_show { get { return "Edit Tolls";  } }
		public string Toll_Charge { get { return "pris";  } }
		/// <summary>
		/// The tokens are named, not numbered. string.Format accepts only numeric indexes, so text
		/// like {Price} and {GantryName} has to be replaced by name.
		/// </summary>
		public string Toll_charge_of_x_added_for_gantry { get { return "Afgift/pris på {Price} tilføjet for {GantryName}/bruges ikke";  } }
		/// <summary>
		/// Uses the same named tokens as the added-toll message, so it has to be filled the same
		/// way.
		/// </summary>
		public string Toll_charge_of_x_removed_for_gantry { get { return "Afgift/pris på {Price} fjernet for {GantryName}";  } }
        public string Total { get { return "Total";  } }
		public string Total_Amount_Due { get { return "Total beløb";  } }
		public string Total_Expenses { get { return "Total Udlæg"; } }
		public string Total_Extras { get { return "Total Udgift";  } }
		public string Total_lifetime_income { get { return "Samlet indtjening";  } }
		public string Total_lifetime_metered_fare { get { return "Samlet taxameterindtjening";  } }
		public string Total_lifetime_tolls { get { return "Samlet afgifter";  } }
		public string Total_lifetime_levies { get { return "Samlet tilskud"; } }
		public string Total_lifetime_tips { get { return "Samlet Tips";  } }
        public string Total_lifetime_tax { get { return "Samlet skat"; } }
        public string Total_lifetime_shift_milage { get { return "Samlet distance"; } }
		public string Total_lifetime_shift_paid_milage { get { return "Samlet betalingsdistance";  } }
		public string Total_lifetime_number_of_trips { get { return "Samlet antal ture"; } }
		public string Total_non_cash { get { return "Total non cash";  } }
		public string Total_Trips { get { return "Samlet antal ture på vagt";  } }
		public string Transaction_Cancelled { get { return "Annullerede transaktioner";  } }
		public string Trip { get { return "Tur";  } }
		public string TripNumberShort { get { return "Turnr.";  } }
		public string Trip_details_will_display_in { get { return "Turdetaljer bliver vist om "; } }
		public string Trip_Dist_m { get { return "Turdistance (m): "; } }
		public string Finish { get { return "Finish"; } }
        public string Trip_Has_Been_Cancelled { get { return "Tur er blevet annulleret."; } }
		public string Trip_Has_Been_Modified { get { return "Tur er blevet ændret.";  } }
		public string Trip_History { get { return "Turhistorik";  } }
		public string Trip_Issues { get { return "Turproblem";  } }
		/// <summary>
		/// Trip_Offer and Trip_offer differ only in letter case. They are separate properties that
		/// happen to hold the same literal.
		/// </summary>
		public string Trip_Offer { get { return "Turtilbud";  } }
		public string Trip_offer { get { return "Turtilbud";  } }
		public string Trip_Onboard_Unable_to_request_trips { get { return "Tur i gang. Det er ikke muligt at forespørge på ture";  } }
		public string Trip_Rejected { get { return "Tur afvist";  } }
		public string Trips { get { return "Ture"; } }
		public string Try_Again { get { return "Prøv igen";  } }
		/// <summary>
		/// Index 0 is the queue position. With 3 the result is "TTS Kø position 3".
		/// </summary>
		public string TTS_Queue_Position_Update { get { return "TTS Kø position {0}";  } }
		public string TTS_You_have_rejected_a_job { get { return "Du har afvist et job";  } }
		public string Unable_to_forward_plot_into { get { return "Det er ikke muligt at sætte snart ledig i distrikt {0}"; } }
		public string Unable_to_log_into_payment_service { get { return "Ikke muligt at logge på betalingsservice: ";  } }
		public string Unable_to_plot_into { get { return "Kan ikke tilmelde til distrikt {0}"; } }
        public string Unable_to_reach_verification_service { get { return "Unable to reach verification service"; } }
        public string Unable_to_resolve { get { return "Kan ikke løse "; } }
		public string Unable_to_validate_promotion_code { get { return "Kan ikke validere kampagnekode";  } }
		public string Units { get { return "Enheder";  } }
		/// <summary>
		/// Index 0 is the unknown device identifier. It is inserted after the colon.
		/// </summary>
		public string Unknown_Asset_Id { get { return "Centralen kender ikke denne enhed: {0}";  } }
		/// <summary>
		/// Square brackets and "#" are ordinary characters in both plain strings and composite
		/// formatting. Only curly braces would need doubling.
		/// </summary>
		public string Unknown_Trip { get { return "[Unknown Trip #]";  } }
		public string Unspecified_account_error { get { return "Udefineret kontofejl";  } }
        public string Unspecified_missing_fields { get { return "Uspecificeret input mangler"; } }
		public string Update_Modules { get { return "Updater modulet";  } }
		public string Uptime { get { return "Oppetid";  } }
		public string Use_Active_Trips_button_to_see_your_next_scheduled_trips { get { return "Brug knappen - Mine ture - for at se dine ture";  } }
		/// <summary>
		/// Index 0 is the points count shown in brackets. The newline puts the question on a second
		/// line.
		/// </summary>
		public string Use_Driver_Points_For_Plot { get { return "Du har nok point ({0}) til at anvende prioritetsplacering i distrikt.\nVil du bruge dem nu?";  } }
		public string Username { get { return "Brugernavn"; } }
		public string User_Email { get { return "E-mail";  } }
		public string User_Email_has_incorrect_format { get { return "E-mail har forkert format";  } }
		public string Vacant { get { return "Ledig";  } }
		public string Validate_Account { get { return "Validate Account";  } }
		public string Validate_PreAuth_Card { get { return "Valider sikkerhedskode"; } }
		public string Validate_Security_Code { get { return "Valider sikkerhedskode"; } }
		public string Validating_Promotion { get { return "Validating Promotion...";  } }
		public string value { get { return "værdi"; } }
		public string Vehicle { get { return "Vogn";  } }
		public string Vehicle_Id { get { return "Vogn-id"; } }
		public string Vehicle_Voltage { get { return "Vogn spænding"; } }
		public string Verify { get { return "Verificer";  } }
        public string Verification_Code { get { return "Verification Code"; } }
        public string Verified { get { return "Verified"; } }
        public string Version { get { return "Version";  } }
		public string View { get { return "View";  } }
		public string View_Model { get { return "Se model"; } }
		public string Waiting_for_connection { get { return "Venter på forbindelse";  } }
		public string Waiting_on_Operator { get { return "Operatør er optaget af andre chauffører, vent venligst"; } }
        public string Waiting_on_Operator_short { get { return "Operatør optaget, vent venligst";  } }
		public string Voice_Referral { get { return "Stemmehenvisning";  } }
		public string Voip_Calling { get { return "Opkald"; } }
		public string Voip_Connected { get { return "Forbundet";  } }
		public string Voip_Deregistering { get { return "Afregistering"; } }
		public string Voip_Disconnected { get { return "Afbrudt";  } }
		public string Voip_Start_Registering { get { return "Start registering";  } }
		public string Voip_Registered { get { return "Registreret"; } }
		public string Voip_Registering { get { return "Registrering";  } }
		public string Voip_Microphone_Muted { get { return "Mikrofon\nMuted";  } }
		public string Voip_Microphone_On { get { return "Mikrofon\nTændt";  } }
		public string Wait_Start { get { return "Ventetid start"; } }
		public string Wait_Stop { get { return "Ventetid stop"; } }
		public string Waiting_Time_Started { get { return "Ventetid startet"; } }
		public string Waiting_Time_Stopped { get { return "Ventetid stoppet"; } }
		public string Warning { get { return "Advarsel"; } }
		/// <summary>
		/// Index 0 is the district whose position would be lost.
		/// </summary>
		public string Warning_If_you_continue_you_will_lose_your_current_plot { get { return "Advarsel: Hvis du fortsætter, vil du miste din nuværende position i distrikt {0}, men du vil fortsat modtage GPS ture"; } }
		public string Warning_Setting_meter_fare_will_Deplot_and_make_you_unavailable_for_GPS_work { get { return "Advarsel: Indstilling af meter vil fjerne dig fra distrikt, og du vil ikke modtage GPS ture"; } }
		public string Warning_Setting_meter_fare_will_make_you_unavailable_for_GPS_work { get { return "Advarsel: Indstilling af meter vil fjerne dig fra GPS ture"; } }
		public string We_have_detected_a_fake_GPS_provider_nPlease_disable_the_fake_GPS_provider_to_resume_work { get { return "Vi har fundet en falsk GPS-udbyder. \nDeaktiver venligst den falske GPS-udbyder for at genoptage arbejdet";  } }
        public string Web_API_Url_is_not_configured { get { return "Web API Url is not configured"; } }
        public string What_is_wrong_with_the_Car { get { return "Hvad er galt med vognen?"; } }
        /// <summary>
        /// Index 0 and index 1 fill the two sentences in order. Both arguments must be supplied.
        /// </summary>
        public string Wide_Deplot { get { return "Wide of {0}. Deplot in {1}.";  } }
		public string WideOfPlotRestriction { get { return "Wide of Plot Restriction";  } }
		public string will_give_you_a_plot_position_in_this { get { return "vil give dig distriktsplacering i "; } }
		public string Working_Conditions { get { return "attributter:"; } }
		public string With_Priority { get { return " med prioritet";  } }
		/// <summary>
		/// Index 0 is what the payment would be reversed to. It sits just before the question mark.
		/// </summary>
		public string Would_you_like_to_Reverse_this_payment_for { get { return "Vil du tilbageføre denne betaling til {0}?";  } }
		public string Would_you_like_to_stop_waiting_for_a_connection { get { return "Vil du stoppe med at vente på forbindelse?";  } }
		public string Would_you_like_to_Run_End_of_Shift_Reconciliation_on_the_Payment_Terminal_Now { get { return "Vil du gennemføre afstemning af betalingsterminal for vagten nu?"; } }
		public string Would_you_like_to_stop_waiting_for_the_operator { get { return "Vil du stoppe med at vente på operatør?";  } }
		public string Wrong_Address { get { return "Forkert adresse";  } }
		/// <summary>
		/// Index 0 comes first and the newline puts the removal notice on a second line.
		/// </summary>
		public string x_plot_time_expired_nYou_have_been_deplotted { get { return "{0} plottid udløbet\nPlot er fjernet";  } }
		public string Yes { get { return "Ja"; } }
		public string You_are_not_eligable_for_this_job_at_this_time { get { return "Du kan ikke få denne tur lige nu";  } }
		public string You_are_now_Off_Duty { get { return "Du er nu logget af";  } }
		public string You_are_currently_on_a_hail { get { return "Du har lige nu en gadetur";  } }
		public string You_are_on_a_trip { get { return "Du er på tur";  } }
		public string You_are_on_penalty { get { return "Du har begrænsninger på, hvilke ture du kan modtage";  } }
		/// <summary>
		/// Index 0 is the device or connection that must be present before logging on.
		/// </summary>
		public string You_cannot_logon_until_x_is_connected { get { return "Du kan ikke logge på før {0} er forbundet";	} }
        public string You_cannot_rank_plot_with_a_x_set { get { return "You cannot rank plot with a {0} set";    } }
		public string You_cannot_replot_back_into_the_same_Soon_To_Clear_Area_until_the_Soon_To_Clear_Time_has_finished { get { return "Du kan ikke gentilmelde dig til samme snart ledig distrikt, før snart ledig tid er afsluttet";    } }
		public string You_cannot_set_a_x_when_rank_plotted { get { return "You cannot set a {0} when rank plotted"; } }
		public string You_do_not_have_enough_driver_points_to_view_Advance_Bookings_list { get { return "Du har ikke nok chauffør point til at se den avancerede bookingliste";    } }
		public string You_do_not_presently_have_any_active_trips { get { return "Du har på nuværende tidspinkt ingen aktive ture";    } }
		public string You_do_not_presently_have_any_active_tripsnnGo_On_Duty_to_be_offered_trips { get { return "Du har på nuværende tidspunkt ingen aktive ture.\n\nTilmeld dig for at få tilbudt ture"; } }
		public string You_have_a_meter_connected { get { return "Du har et taxameter forbundet";  } }
		public string You_have_all_needed_permissions { get { return "Du har alle nødvendige rettigheder";  } }
		public string You_have_accepted_a_job { get { return "Du har accepteret et job";  } }
		public string You_have_been_deplotted { get { return "Du er fjernet fra distrikt (deplotted)";  } }
		public string You_have_been_inhibited_Please_contact_a_manager { get { return "Du er blevet udelukket. Kontakt venligst en supervisor";  } }
		/// <summary>
		/// Index 0 is the district and index 1 the number of minutes. With 7 and 10 it reads "...i
		/// distrikt 7. Returner ... indenfor 10 minutter...".
		/// </summary>
		public string You_have_received_a_Short_Trip_Reward_Plot { get { return "Du har modtaget en kort tur i distrikt {0}. Returner til dette distrikt indenfor {1} minutter for at få tildelt tur automatisk";  } }
		public string You_have_rejected_a_job { get { return "Du har afvist et job";  } }
		public string You_have_used_up_your_verification_attempts_Please_use_another_form_of_payment { get { return "Validering udløbet. Vælg venligst en anden form for betaling"; } }
		/// <summary>
		/// One index for the seconds. With 15 the result is "Du har 15 sekunder til at acceptere".
		/// </summary>
		public string You_have_n_seconds_to_accept { get { return "Du har {0} sekunder til at acceptere";  } }
		/// <summary>
		/// Index 0 fills the minutes and index 1 the seconds. With 1 and 30 the result is "Du har 1
		/// minutter og 30 sekunder til at acceptere". The unit words are fixed regardless of the
		/// count.
		/// </summary>
		public string You_have_x_minute_n_seconds_to_accept { get { return "Du har {0} minutter og {1} sekunder til at acceptere";  } }
		public string You_must_be_on_a_job_to_add_a_payment_card { get { return "Du skal være på tur for at tilføje et betalingskort";  } }
		public string You_must_go_On_Duty_to_view_available_trips { get { return "Du skal være ledig, for at se ledige ture";  } }
		public string You_will_be_prompted_to_install_it_when_the_download_is_complete { get { return "Du vil blive bedt om at installere";  } }
		public string You_will_not_be_able_to_reverify_the_account_if_you_continue { get { return "Du får ikke lov til at revalidere en konto, hvis du fortsætter";  } }
		public string You_will_not_be_able_to_reverify_the_preauthorized_card_if_you_continue { get { return "Du får ikke lov til at revalidere en pre-autoriseret kort, hvis du fortsætter";  } }
		public string You_will_not_be_able_to_use_all_taxi_capabilities_while_the_modules_are_downloading { get { return "Alle taxa-funktioner kan ikke anvendes, når nye moduler hentes"; } }
		public string Your_x_is_now_cleared { get { return "Your {0} is now cleared";  } }
		public string Your_app_version_is_out_of_date { get { return "Din chauffør App version er ikke længere gyldig!";  } }
		public string Your_Inhibit_has_been_removed { get { return "Din udelukkelse er blevet fjernet";  } }
		public string Your_Short_Trip_Reward_Plot_in { get { return "Din kort tur belønning placering i ";  } }
		public string Zero_payment { get { return "0-betaling";  } }
		public string Zero_Time { get { return "0 tid"; } }
		/// <summary>
		/// Names for trip states follow. Each is a separate literal, and OnOffer keeps its own
		/// wording while the rest are Danish.
		/// </summary>
		public string OnOffer { get { return "On Offer";  } }
		public string Rejected { get { return "Afvist";  } }
		public string PickedUp { get { return "Opsamlet";  } }
		public string Completed { get { return "Færdig";  } }
		public string NoJob { get { return "Forgæves";  } }
		public string Recalled { get { return "Genskabt";  } }
		public string Cancelled { get { return "Afbestilt";  } }
		public string Unknown { get { return "Ukendt";  } }
		public string NullFare { get { return "Nul tur"; } }
		public string NoJobCharge { get { return "Ingen pris registreret"; } }
		/// <summary>
		/// The logon outcome messages below are independent literals. Several add a specific reason
		/// to the generic LogonFailed text.
		/// </summary>
		public string LogonSuccessful { get { return "Log på succes";  } }
		public string Logon_Time_Left { get { return "Log på tid tilbage:";  } }
		public string NoDriverNumber { get { return "Forkert chaufførnummer";  } }
		public string WrongPinNumber { get { return "Forkert PIN kode";  } }
		/// <summary>
		/// Index 0 is the reason that is inserted into the sentence.
		/// </summary>
		public string ContactBaseForYReason { get { return "Kontakt supervisor for {0} begrundelse";  } }
		/// <summary>
		/// Index 0 is the number of minutes. With 15 it reads "Kan ikke logge ind de næste 15
		/// minutter".
		/// </summary>
		public string ConnotLogonForXMinutes { get { return "Kan ikke logge ind de næste {0} minutter";  } }
		public string TaxiLicenseExpired { get { return "Taxi-licens udløbet";  } }
		public string TaxiRegistrationeExpired { get { return "Taxi registreringslicens udløbet";  } }
		public string DriverLicenseExpired { get { return "Chauffør-licens udløbet";  } }
		public string VehicleInsuranceExpired { get { return "Vognens forsikringslicens udløbet";  } }
        public string CompanyInitiatedExpiry { get { return "Company Initiated Expiry";  } }
        public string DriverDCExpired { get { return "Driver DC Expired";  } }
		public string AlreadyLoggedOnInOtherVehicle { get { return "Allerede logget ind i en anden vogn";  } }
		public string WrongFleet { get { return "Forkert flåde";  } }
		public string UnauthorisedVehicle { get { return "Uautoriseret vogn";  } }
		public string DriverAccountNotActive { get { return "Chaufførkonto ikke aktiv";  } }
		public string VehicleAccountNotActive { get { return "Vognkonto ikke aktiv";  } }
		public string VehicleInhibited { get { return "Vogn udelukket";  } }
		public string SerialNumberNotSetupInBase { get { return "Serienummer ikke opsat i systemet";  } }
		public string DriverInhibited { get { return "Chaufførudelukkelse";  } }
		public string DoneMaximumWorkingHour { get { return "Kørt maksimum arbejdstimer"; } }
		public string OutsideOperatingHour { get { return "Udenfor åbningstid";  } }
		public string LogonFailed { get { return "Log ind fejlede";  } }
		public string PoliceCheckExpired { get { return "Polititjek udløbet";  } }
		public string MedicalCheckExpired { get { return "Medicinaltjek Expired";  } }
		public string DefensiveDrivingCheckExpired { get { return "Defensive Driving Check udløbet";  } }
		public string LeaseCheckExpired { get { return "Lease Check udløbet";  } }
		public string FingerPrintCheckExpired { get { return "Fingeraftryk tjek er udløbet";  } }
		public string PermitRegistrartionExpired { get { return "Permit Registrartion  udløbet";  } }
		public string MedallionExpired { get { return "Medallion  udløbet";  } }
		public string USLicenseExpired { get { return "US License  udløbet";  } }
		/// <summary>
		/// When GlobalState.IsPhone is true, the || operator short-circuits and
		/// AppState.SoftMeter.IsVisible is never read. Otherwise the soft meter's visibility
		/// decides. If either condition holds, the compact code is returned, and otherwise the full
		/// label. The statistics labels down to PlottedOnShiftCars follow this same rule.
		/// </summary>
		public string PlottedVehicles { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TV" : "Tilmeldte vogne";  } }
		public string VacantVehicles { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ?  "LV" : "Ledige vogne"; } }
		public string BusyVehicles { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "OV" : "Optagede vogne";  } }
		public string StandardTripsHolding { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TrS" : "Standardture pending";  } }
		public string ConditionalTripsHolding { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TrE" : "Attributter på standardture pending";  } }
		/// <summary>
		/// Returns the same compact code as ConditionalTripsHolding. In compact mode the two labels
		/// look identical, even though their full texts differ.
		/// </summary>
		public string ConditionalJobsHolding { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TrE" : "Total Jobs Holding";  } }
		public string TotalTripsHolding { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TrB" : "Samlet turbeholdning";  } }
		/// <summary>
		/// Shares its compact code with TotalTripsHolding.
		/// </summary>
		public string TotalJobsHolding { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TrB" : "Alle ture";  } }
		/// <summary>
		/// Its compact code differs from the one used by TotalTripsHolding and TotalJobsHolding
		/// only in the case of its last letter.
		/// </summary>
		public string TripsHolding { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "Trb" : "Turbeholdning"; } }
		public string BookingsLastHour { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "S60" : "Bookings seneste time";  } }
		public string StandardProspects { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "UdS" : "Standard udsigter";  } }
		public string ConditionalProspects { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "EsC" : "Total udsigter";  } }
		/// <summary>
		/// Both branches contain index 0, so the same string.Format call works in either mode. With
		/// 30, compact mode gives "N30" and full mode gives "Prospects" with "(30 Minutes)" on the
		/// next line.
		/// </summary>
		public string Prospects { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "N{0}" : "Prospects\n({0} Minutes)";  } }
		public string TotalProspects { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "UdT" : "Alle kommende";  } }
		public string BookingsLastWeek { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "S7D" : "Bookings seneste uge";  } }
		public string AvgBookingDistanceNextHour { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "Gns" : "Gns. booking distance næste time";  } }
		public string StreetHailsLastHour { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "G60" : "Gadeture seneste time";  } }
		public string GPSAvailableVehicles { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "GPS" : "GPS ledige vogne";  } }
		/// <summary>
		/// Its compact code differs from PlottedOnShiftCars only in letter case.
		/// </summary>
		public string PlotOnApproachVehicles { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "Vpv" : "Snart ledige";  } }
		public string WideOnApproachVehicles { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "WApp" : "Wide On Approach Vehicles";  } }
		public string DispatchesLastHour { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "F60" : "Tur forsendelser seneste time";  } }
		public string TotalSoonToClearPlotted { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "SLE" : "Total snart ledig placeringer";  } }
		public string TotalUnrestrictedForwardPlot { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "TSL" : "Total ubegrænsede snart ledig placeringer";  } }
		public string PlottedOnShiftCars { get { return GlobalState.IsPhone || AppState.SoftMeter.IsVisible ? "VPV" : "Vogne på vagt";  } }
        public string No_USB_devices_were_detected { get { return "Ingen USB enheder blev fundet. Indsæt venligst din USB enhed."; } }
        /// <summary>
        /// Index 0 names what could not be connected.
        /// </summary>
        public string Unable_to_connect { get { return "Kan ikke forbinde {0}"; } }
        public string Follow_Location { get { return "Følg lokation";  } }
        public string Follow_OS_Dark_Mode { get { return "Follow OS Dark Mode"; }  }
        public string Folder { get { return "Folder";  } }
        public string Folder_All { get { return "Alle";  } }
        public string Tax { get { return "Moms"; } }
        public string Discount { get { return "Rabat"; }  }
        public string BookingFee { get { return "Reservationsgebyr";  } }
        public string BoundaryCharge { get { return "Boundary Charge";  } }
        /// <summary>
        /// Index 0 is the position and index 1 the district. With 2 and "D" it reads "2 i distrikt
        /// D".
        /// </summary>
        public string Position_in_Area { get { return "{0} i distrikt {1}";  } }
		/// <summary>
		/// Same two-index order as Position_in_Area: the position first, then the rank.
		/// </summary>
		public string Position_in_Rank { get { return "{0} in Rank {1}";  } }
		public string New_Trip { get { return "Ny tur";  } }
		public string You_have_won_this_trip { get { return "Du har vundet denne tur";  } }
		public string Assigned_Booking { get { return "Tildelt booking"; } }
		/// <summary>
		/// Index 0 is the area that does not allow plotting.
		/// </summary>
		public string Area_does_not_support_plotting { get { return "{0} understøtter ikke plotting"; } }
        /// <summary>
        /// Takes two indexes, so it needs two arguments, unlike the one-index message above it.
        /// </summary>
        public string Area_does_not_support_plotting_because_of_roster_restriction { get { return "{0} is not a Roster {1}";  } }
		public string DailyTripHistory { get { return "Daglig turhistorik";  } }
		public string ShiftTripHistory { get { return "Vagt turhistorik";  } }
		public string Low_Battery { get { return "Low Battery"; } }
		/// <summary>
		/// Index 0 sits directly before "V", so a reading of 2.8 appears as "(2.8V)". Number
		/// formatting is whatever the argument and culture produce.
		/// </summary>
		public string Your_Flic2_button_isreporting_a_low_voltage { get { return "Your Flic2 button is reporting a low voltage ({0}V).  Please change your button's battery."; } }
        public string Your_Flic2_alarm_button_is_connected { get { return "Your Flic2 alarm button is connected";  } }
        public string Your_Flic2_alarm_button_is_disconnected { get { return "Your Flic2 alarm button is disconnected";  } }
        public string Button_must_be_in_public_mode_for_initial_connection { get { return "Button must be in public mode for initial connection."; } }
        public string Press_and_hold_the_flick_button_for_at_least_6_seconds_to_enter_public_mode { get { return "Press and hold the flick button for at least 6 seconds to enter public mode."; } }
        public string Do_you_wish_to_clear_stored_connection_data { get { return "Do you wish to clear stored connection data?";  } }
        public string This_will_require_the_button_to_be_placed_in_public_mode_before_reconnecting { get { return "(This will require the button to be placed in public mode before reconnecting.)"; } }
        public string Meter_start_not_allowed_out_of_range { get { return "Meter start not allowed - Out of range"; } }
		public string Please_return_to_vehicle_to_start_meter { get { return "Please return to vehicle to start meter";  } }
		/// <summary>
		/// Virtual, so a subclass can override it. Calls through a LanguageDK or ILanguage
		/// reference then return the override's text. Non-virtual members can only be hidden with
		/// new, and hiding has no effect on calls made through the base type or the interface.
		/// </summary>
		public virtual string Navigation_App_Not_Install { get { return "Navigation application not install";  } }
		public virtual string For_Further_Assistance_Please_Contact_Support { get { return "For further assistance please contact support";  } }
		public virtual string Network_Booking { get { return "Network Booking";  } }
		public virtual string ActionRequired { get { return "Action Required";  } }
		public virtual string DriverEnquiry { get { return "Driver Enquiry";  } }
		/// <summary>
		/// Ends with a period and a space, like the verification-sent message below, so two such
		/// sentences can be joined without extra spacing.
		/// </summary>
		public string Your_device_is_not_yet_registered_in_the_system { get { return "Your device is not yet registered in the system. "; } }
		/// <summary>
		/// Index 0 names where the code was sent. The via_SMS and via_Email texts further down read
		/// as fitting values for it.
		/// </summary>
		public string Verification_code_has_been_sent_to_your_X { get { return "Verification code has been sent to your {0}. "; } }
		public string Please_confirm_verification_code_to_complete_device_registration { get { return "Please confirm verification code to complete device registration."; } }
		public string Sending_verification_request_please_wait { get { return "Sending verification request, please wait...";  } }
		public string Invalid_Verification_Code { get { return "Invalid Verification Code"; } }
		public string Expired_verification_code_error { get { return "Expired verification code. Please resend verification code and try again"; } }
		public string Device_registration_error { get { return "Error registering the device. Please contact the Service Centre"; } }
		public string Successful_verification_message { get { return "Verification was successful, your device has been registered in the Dispatch System. Please proceed to logon."; } }
		public string Maximum_verification_attempts_error { get { return "You have reached maximum allowed number of verification attempts. Please try again later"; } }
		/// <summary>
		/// Index 0 is the error code inside the brackets. Round brackets need no escaping in a
		/// composite-format string.
		/// </summary>
		public string Unknown_verification_error { get { return "Unknown error(error code = {0}). Please contact the Service Centre"; } }
		public string Resending_verification_request_please_wait { get { return "Resending verification request, please wait...";  } }
		/// <summary>
		/// Index 0 names where the code was resent, in the same way as the first-send message.
		/// </summary>
		public string Verification_code_has_been_resent_please_check_your_X { get { return "Verification code has been resent. Please check your {0}.";  } }
		public string No_phone_or_email_error { get { return "No phone number or email address is registered against your driver record. Please contact the Service Centre"; } }
		public string Device_already_verified_message { get { return "Your device has already been registered in the Dispatch System. Please proceed to logon."; } }
        /// <summary>
        /// The newline puts the confirmation question on a second line.
        /// </summary>
        public string Resend_verification_code_confirmation { get { return "New verification code will be sent to your registered email or mobile phone.\nDo you wish to proceed?"; } }
        public string via_SMS { get { return "via SMS";  } }
		public string via_Email { get { return "via Email";  } }
		/// <summary>
		/// Virtual like the network and enquiry labels above. A subclass can replace this text
		/// while the plain members keep their fixed values.
		/// </summary>
		public virtual string Ask_For_Payment { get { return "Bed om betaling";  } }
		public string Confirm_Amount { get { return "Bekræft beløb";  } }
		/// <summary>
		/// Pay_Now and Pay_End are a pair of choices for when payment happens. Each is a separate
		/// literal.
		/// </summary>
		public string Pay_Now { get { return "Nu";  } }
		public string Pay_End { get { return "I slutningen af turen";  } }
		/// <summary>
		/// The members from here to the empty defaults are virtual, so a derived class can replace
		/// any of them one at a time.
		/// </summary>
		public virtual string Reminder { get {return "Reminder"; } }
		public virtual string Meter_Layout_Changed_And_Require_Restart_DriverApp_Announcement_Message { get { return "Meter layout updated and need to restart DriverApp for changes to take effect.";  } }
		public virtual string ManualAddTollTitle { get { return "DID WE MISS A TOLL?"; } }
		/// <summary>
		/// The text includes bold tags around the button name. A view that shows it as plain text
		/// will display those tags literally.
		/// </summary>
		public virtual string ManualAddTollSubTitle { get { return "If no toll was missed, please tap <b>SKIP</b>."; } }
		/// <summary>
		/// Contains bold tags like the subtitle, and needs the same kind of rendering.
		/// </summary>
		public virtual string ManualAddTollNote { get { return "If we missed a toll, please select it from the list below and then tap <b>ADD TOLL</b>."; } }
		public virtual string Manual { get { return "Manual"; } }
		public virtual string Skip { get { return "Skip"; } }
		public virtual string AddToll { get { return "Add Toll"; } }
		public virtual string NoInternetConnectivity { get { return "Ingen internetforbindelse"; } }
		public virtual string TripPin { get { return "Trip Pin"; } }
		public virtual string JobBridgeNoBaseConnectivity { get { return "Ingen baseforbindelse, prøv igen senere"; } }
		public virtual string Submit { get { return "Indsend"; } }
		/// <summary>
		/// Virtual with a string.Empty default. A derived class provides text by overriding it, and
		/// callers then get that text through ILanguage or a LanguageDK reference. The next six
		/// members use the same pattern.
		/// </summary>
		public virtual string Payment_Sending_Fare { get { return string.Empty; } }
		public virtual string Payment_Terminal_Ready { get { return string.Empty; } }
		public virtual string Payment_Received { get { return string.Empty; } }
		public virtual string Ending_Trip { get { return string.Empty; } }
		public virtual string Accounts_CoPayment_Trip { get { return string.Empty; } }
		public virtual string Continue_Trip { get { return string.Empty; } }
		public virtual string Starting_Trip { get { return string.Empty; } }
		/// <summary>
		/// The uppercase payment status texts below are plain literals.
		/// </summary>
		public string Payment_Process_In_Progress { get { return "IN PROGRESS"; } }
		public string Payment_Portion_Completed { get { return "PARTIAL PAYMENT RECEIVED"; } }
		public string Remainder_Payment_Sending_Fare { get { return "SENDING REMAINDER FARE TO PAYMENT TERMINAL"; } }
		/// <summary>
		/// An explicit interface implementation with no access modifier. It can only be reached
		/// through an ILanguage reference, not as a member of a LanguageDK variable, and a subclass
		/// cannot override it. It could only re-implement ILanguage. The four members after it work
		/// the same way.
		/// </summary>
		string ILanguage.Charge_Account_Portion { get { return "CHARGING ACCOUNT PORTION"; } }
		string ILanguage.Account_Portion_Charged { get { return "ACCOUNT PORTION CHARGED"; } }
		string ILanguage.Charging_Account { get { return "CHARGING ACCOUNT"; } }
		string ILanguage.Account_Charged { get { return "ACCOUNT CHARGED"; } }
		string ILanguage.Cash_Payment_Received { get { return "CASH PAYMENT RECEIVED"; } }
		/// <summary>
		/// A get-only auto-property initialised once when the instance is constructed. Every read
		/// on that instance returns the same CultureInfo object. Under da-DK, formatting 1234.5
		/// with "N2" gives "1.234,50", with a period as group separator and a comma as decimal
		/// separator. If the culture cannot be created, the failure surfaces at construction, not
		/// on first read.
		/// </summary>
		public CultureInfo Culture { get; } = new CultureInfo("da-DK");
    }
}
