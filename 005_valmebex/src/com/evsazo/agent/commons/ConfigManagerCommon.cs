using System;
using System.Collections.Generic;
using System.Linq;
using IKVM.Attributes;
using org.apache.commons.lang3;
using org.slf4j;
using com.evsazo.agent.commons.exceptions;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.tools;

namespace com.evsazo.agent.commons
{
	/// <summary>
	/// Provides an interface to the application stored preference values
	/// </summary>
	public abstract class ConfigManagerCommon : java.lang.Object
	{
		// Class-init trigger that subclasses' static constructors call: running it runs this
		// class's static initialisation first.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EnsureClassInitialized()
		{
		}


		/// <summary>
		/// Key for the device admin handling preference
		/// </summary>
		public const String handle_da = "handle_da";

		/// <summary>
		/// Default update interval for push tick = 24hours
		/// </summary>
		public const long DEFAULT_UPDATE_INTERVAL = 24 * 60 * 60 * 1000L; // 86400000

		/// <summary>
		/// Default interval for when we should execute the ticks even if there are no updates utilized via last_sync_time
		/// </summary>
		public const long DEFAULT_FULL_SYNC_INTERVAL = 24 * 60 * 60 * 1000L; // 86400000


		/// <summary>
		/// Default interval for when we should execute the full data update ticks even if there are no updates utilized via last_full_sync_tick_time
		///
		/// @since 1.1.1.2
		/// </summary>
		public const long DEFAULT_FULL_DATA_UPDATE_SYNC_INTERVAL = 24 * 60 * 60 * 1000L; // 86400000

		/// <summary>
		/// Default interval upon which a network connection will be checked, below this interval a progressively longer interval will be used
		///
		/// @see DEFAULT_MAX_NETWORK_CHECK_INTERVAL
		/// </summary>
		public const int DEFAULT_MIN_NETWORK_CHECK_INTERVAL = 30 * 60000;
		/// <summary>
		/// Default interval upon which a network connection will be checked, in the case of many retries in a row the 
		/// interval will increase exponentially until this maximum is reached
		///
		/// @see DEFAULT_MIN_NETWORK_CHECK_INTERVAL
		/// </summary>
		public const int DEFAULT_MAX_NETWORK_CHECK_INTERVAL = 240 * 60000;

		/// <summary>
		/// Interval between pending tasks runs in the pending tasks heartbeat job,
		/// it will run more often if there are pending tasks waiting to be executed
		///
		/// By default it is 10 minutes
		/// </summary>
		public const int DEFAULT_PENDING_TASKS_INTERVAL = 10 * 60000;

		/// <summary>
		/// Default connection timeout value, all timeouts are provided in milliseconds
		/// </summary>
		public const int DEFAULT_CONNECTION_TIMEOUT = 120000;
		/// <summary>
		/// Default read timeout value, all timeouts are provided in milliseconds
		/// </summary>
		public const int DEFAULT_READ_TIMEOUT = 120000;

		/// <summary>
		/// Number of milliseconds in a minute
		/// </summary>
		public const long MINUTES_VALUE = 60 * 1000;

		/// <summary>
		/// Key for the connection timeout preference
		/// </summary>
		public const String CONNECTION_TIMEOUT = "connection_timeout";

		/// <summary>
		/// Key for the read timeout preference
		/// </summary>
		public const String READ_TIMEOUT = "read_timeout";


		/// <summary>
		/// Key for current app version number preference
		/// </summary>
		public const String CURRENT_VERSION = "current_version";

		/// <summary>
		/// Key for when GCM is pending a successful registration
		/// </summary>
		public const String GCM_REGISTER_PENDING = "gcm_register_pending";

		/// <summary>
		/// Key for when the agent is pending a successful registration
		/// </summary>
		public const String REGISTRATION_PENDING = "registration_pending";

		/// <summary>
		/// Key for when a location update is pending
		/// </summary>
		public const String LOCATION_UPDATE_PENDING = "location_update_pending";

		/// <summary>
		/// Key for when locking devices.
		/// </summary>
		public const String PENDING_LOCK_DEVICE = "pending_lock_device";

		/// <summary>
		/// Key for when unlocking devices.
		/// </summary>
		public const String PENDING_UNLOCK_DEVICE = "pending_unlock_device";

		/// <summary>
		/// Key to indicate a push event has come down from google's GCM server and the device should check in for updates
		/// </summary>
		public const String LAST_SYNC_TIME = "last_sync_time";

		/// <summary>
		/// Time of last full sync, in milliseconds since epoch
		/// </summary>
		public const String LAST_FULL_SYNC_TICK_TIME = "last_full_sync_tick_time";

		/// <summary>
		/// Key for timestamp of the last successful update check
		/// </summary>
		public const String LAST_LIVE_UPDATE_CHECK = "last_live_update_check";

		/// <summary>
		/// Key for the source of the location provider for better location support
		/// </summary>
		public const String MAIN_LOCATION_PROVIDER = "main_location_provider";

		/// <summary>
		/// Number of milliseconds to check for lack of network communications, we increase this as app attempts to reconnect
		/// in the case of connectivity issues
		/// </summary>
		public const String MIN_NETWORK_CHECK_INTERVAL = "min_network_check_interval";

		/// <summary>
		/// Number of milliseconds to check for lack of network communications, maximum will be set, above this maximum setting
		/// the minimum value to this value is disallowed.
		/// </summary>
		public const String MAX_NETWORK_CHECK_INTERVAL = "max_network_check_interval";

		/// <summary>
		/// Number of milliseconds to check for pending tasks that are not completed and try to execute them
		/// </summary>
		public const String PENDING_TASKS_INTERVAL = "pending_tasks_interval";


		/// <summary>
		/// Key to store <b>trust_self_signed<b/> value in local storage
		/// </summary>
		public const String SSL_TRUST_SELF_SIGNED = "ssl_trust_self_signed";

		/// <summary>
		/// Interval between an update in the time of the last full
		/// </summary>
		public const String FULL_SYNC_INTERVAL = "full_sync_interval";

		/// <summary>
		/// Interval between an update in the time of the last full update of data for the agent, i.e. we only send data that has been updated via last_sent_X values
		/// for most ticks and only on this tick or if an update is received from the server is a full data-type update conducted
		///
		/// @since 1.1.1.2
		///
		/// This value is defaulted in the top of this configuration manager and positioned in the preferences via the IAgentSettings activity's onCreate method
		/// </summary>
		public const String FULL_DATA_UPDATE_SYNC_INTERVAL = "full_data_update_sync_interval";

		/// <summary>
		/// Key for amount of times we have requested location from native location provider. This is used to
		/// generate periodic heartbeat requests for location even when the device's location has not changed.
		/// </summary>
		public const String LOCATION_UPDATE_DAY_COUNTER = "location_update_day_counter";

		/// <summary>
		/// Key for the maximum amount of location heartbeat requests per day.
		/// </summary>
		public const String LOCATION_UPDATE_DAY_COUNTER_MAX = "location_update_day_counter_max";

		/// <summary>
		/// Key for the current day of the month
		/// </summary>
		public const String LOCATION_UPDATE_CURRENT_DAY = "location_update_current_day";

		/// <summary>
		/// Key for last app version we sent to server in tick
		/// </summary>
		public const String LAST_SENT_APP_VERSION = "last_sent_app_version";

		/// <summary>
		/// Key for last email we sent to server in tick
		/// </summary>
		public const String LAST_SENT_EMAIL_ACCOUNT = "last_sent_email_account";

		/// <summary>
		/// Key for check for updates interval sent by the server for check for updates purposes
		/// </summary>
		public const String CHECK_UPDATE_INTERVAL = "check_update_interval";

		/// <summary>
		/// Key for storing last location longitude
		/// </summary>
		public const String LAST_LOCATION_LONGITUDE = "last_location_longitude";

		/// <summary>
		/// Key for storing last location latitude
		/// </summary>
		public const String LAST_LOCATION_LATITUDE = "last_location_latitude";

		/// <summary>
		/// Key for last location time
		/// </summary>
		public const String LAST_LOCATION_TIME = "last_location_time";

		/// <summary>
		/// Key for storing Location min distance change in meters to update location
		/// </summary>
		public const String MIN_DISTANCE_CHANGE_KEY = "min_distance_change";

		/// <summary>
		/// Key for the interval to check for location changes, sent from the server
		/// </summary>
		public const String MIN_UPDATE_TIME_INTERVAL_KEY = "min_update_time_interval";

		/// <summary>
		/// Key for primary server URI
		/// </summary>
		public const String SERVER_URI_A_KEY = "server_uri_A";
		/// <summary>
		/// Key for secondary server URI.
		///
		/// Can currently be configured by full version users only.
		/// </summary>
		public const String SERVER_URI_B_KEY = "server_uri_B";

		/// <summary>
		/// Key for group setting in preferences
		/// </summary>
		public const String GROUP_KEY = "group";

		/// <summary>
		/// Key for hide_app setting in preferences
		/// </summary>
		public const String HIDE_APP = "hide_app";

		/// <summary>
		/// Key for last group value sent to server (after Wizard finished again) as this can be changed in group page, key saved in this holds last sent value to prevent re-sending all values for registration even when
		/// only email was changed
		/// </summary>
		public const String LAST_SENT_GROUP = "last_sent_group";

		/// <summary>
		/// Key for device imei
		/// </summary>
		public const String IMEI = "imei";

		/// <summary>
		/// Key for last imei value sent to server (after Wizard finished again) as this can be changed in group page, key saved in this holds last sent value to prevent re-sending all values for registration even when
		/// only email was changed
		/// </summary>
		public const String LAST_SENT_IMEI = "last_sent_imei";

		/// <summary>
		/// Key to store GPS_SCAN_DURATION time interval, in milliseconds
		/// </summary>
		public const String GPS_SCAN_DURATION = "gps_scan_duration";

		/// <summary>
		/// Key to store TEST_3G
		/// </summary>
		public const String TEST_3G = "test_3g";

		/// <summary>
		/// Key for keeping status about pending result call that failed to send via postponeCallBackResults
		/// </summary>
		public const String SEND_RESULT_PENDING = "send_result_pending";

		/// <summary>
		/// Store array json containing all tickPendingResult pending results in a single json string
		/// </summary>
		public const String PENDING_RESULT_JSON = "pending_result_json";

		/// <summary>
		/// Save a pending lock message that was not displayed, display when user enters from notification...
		/// </summary>
		public const String PENDING_LOCK_MESSAGE = "pending_lock_message";

		/// <summary>
		/// Last owner data string submitted in set_owner_as_data
		/// </summary>
		public const String LAST_SET_OWNER_DATA = "last_set_owner_data";

		/// <summary>
		/// Before locking store the original data that existed on the device so as not to overwrite it with wrong data on user online
		/// </summary>
		public const String USER_ORIGINAL_OWNER_DATA = "user_original_owner_data";

		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_SCALE = "screen_broadcast_scale";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_FRAME_RATE = "screen_broadcast_frame_rate";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_DEBUG_LEVEL = "screen_broadcast_debug_level";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_BITRATE = "screen_broadcast_bitrate";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_PIPELINE = "screen_broadcast_pipeline";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_KEYFRAME_MAX_DIST = "screen_broadcast_keyframe_max";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_MAX_QUANTIZER = "screen_broadcast_max_quantizer";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_VERBOSE = "screen_broadcast_verbose";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String SCREEN_BROADCAST_MANUAL_SCALE = "screen_broadcast_manual_scale";
		/// <summary>
		/// Config options saved locally that need to be sent down via the backchannel to the remote viewer
		/// </summary>
		public const String STREAM_PROTOCOL = "stream_protocol";
		/// <summary>
		/// Buffer size for UDP params sent to the remote viewer
		/// </summary>
		public const String UDP_BUFFER_SIZE = "udp_buffer_size";

		/// <summary>
		/// Key for the device tags; the last value sent to the server is kept separately under
		/// LAST_SENT_TAGS.
		/// </summary>
		public const String TAGS = "tags";

		/// <summary>
		/// Store last value sent to server as stored against the persistent config used for pending registrations
		/// on startup
		/// </summary>
		public const String LAST_SENT_TAGS = "last_sent_tags";

		/*
		 * Key for the maximum interval between consecutive attempts to retry a pending registration operation.
		 * This value can be seecified from the web UI.
		 */
		public const String MAX_PENDING_OP_INTERVAL = "max_pending_op_interval";

		/*
		 * Default value for the maximum interval between consecutive attempts to retry a pending registration operation.
		 */
		public const long DEFAULT_MAX_PENDING_OP_INTERVAL = 7 * 24 * 60 * 60 * 1000L;
		// 1 week

		/// <summary>
		/// Once a user consents for data collect we initiate all services which can collect data like location and
		/// call logs. initially user cannot consent so this variable is false.
		/// </summary>
		public const String DATA_COLLECT_CONSENT = "data_collect_consent";

		/// <summary>
		/// By default this is true and the consent form is shown in the wizard. If the device
		/// is OEM registered then this flag could be set to false to skip the consent form.
		/// </summary>
		public const String SHOW_CONSENT_FORM_IN_WIZARD = "show_consent_form_in_wizard";

		/// <summary>
		/// If the device is OEM registered and <seealso cref="SHOW_WIZARD"/> is also true then we will need to enroll the
		/// device with the current config and then initiate the wizard where the user will enter missing information
		/// in the wizard.
		/// We need to enroll first because without an authkey we can't update name of the device or any other info on
		/// the dashboard.
		///
		/// To do above operation we always force the app to start the service in foreground mode else
		/// Android OS kills service immediately. The above variable keeps track of wether the service is alive
		/// in foreground mode or not.
		/// </summary>
		public const String SERVICE_IS_FOREGROUND = "service_is_foreground";

		/// <summary>
		/// The GPS polling interval to use in geofence location tracking
		/// </summary>
		public const String GEOFENCE_GPS_INTERVAL = "geofence_gps_interval";

		/// <summary>
		/// Indicates whether GPS should be used to check location when using geofences instead of default location provider
		/// </summary>
		public const String USE_MANUAL_GPS_FOR_GEOFENCE = "use_manual_gps_for_geofence";

		/// <summary>
		/// If this is done then next time we don't need to show Samsung device alert to user
		/// </summary>
		public const String SAMSUNG_SMART_MANAGER_ALERT_DONE = "samsung_smart_manager_alert_done";


		/// <summary>
		/// Save if the app is in testing mode. In that case we need to display more info in the UI
		/// </summary>
		public const String DEBUG_MODE = "debug_mode";


		/// <summary>
		/// New key for storing show wizard value, we reversed the meaning of show_device_admin because "device admin" can be stored in other places
		/// such as hide_app, show wizard = show device admin request and hide icon or deal with remote viewer... can be anything
		/// </summary>
		public const String SHOW_WIZARD = "show_wizard";

		/// <summary>
		///  Key for storing password
		/// </summary>
		public const String PASSWORD = "passwordhash";

		/// <summary>
		///  Key for storing an auth token retrieved from the server
		/// </summary>
		public const String AUTH_TOKEN_KEY = "auth_token";


		/// <summary>
		/// The key setting for PasswordOld was not used properly ... It holds the password hash
		/// The key for password will now be hashed utilizing the globally unique device ID generated
		///  Also a constant
		/// </summary>
		public const String PASSWORDOLD = "password";

		/// <summary>
		/// Key for whether the device locks when device admin rights are removed.
		/// </summary>
		public const String LOCK_WHEN_DEVICE_ADMIN_REMOVED = "lock_when_device_admin_removed";

	    /// <summary>
	    /// The fields set here are java.lang.Long objects rather than constants, so they are
	    /// assigned at type initialisation; a C# const cannot hold a reference type.
	    /// </summary>
	    static ConfigManagerCommon()
	    {
	        // 30 * 60000 = 1800000 ms, thirty minutes.
	        MIN_UPDATE_TIME_INTERVAL = java.lang.Long.valueOf(30*60000L);
	        
	        // 5 * 60000 = 300000 ms, five minutes, for the location provider.
	        MIN_UPDATE_TIME_INTERVAL_LOCATION_PROVIDER = java.lang.Long.valueOf(5*60000L);
	    }
	

		/// <summary>
		/// Shared by every subclass instance; persistLocation reports its failures through it.
		/// </summary>
		internal static Logger log = LoggerFactory.getLogger(typeof(ConfigManagerCommon));

		/// <summary>
		/// Boxed thirty-minute value set in the static constructor; use longValue() where a
		/// primitive is needed.
		/// </summary>
		public static readonly java.lang.Long MIN_UPDATE_TIME_INTERVAL;

		/// <summary>
		/// Min time between updating locations from LocationManager with location provider.
		/// </summary>
		public static readonly java.lang.Long MIN_UPDATE_TIME_INTERVAL_LOCATION_PROVIDER;

		/// <summary>
		/// Min distance in dp units required between new and old locations to replace the old recorded location.
		/// </summary>
		public const int MIN_DISTANCE_CHANGE = 2000;

		/// <summary>
		/// Min distance in meters between new and old locations to replace the old recorded location
		/// provided to the locationProvider.
		/// </summary>
		public const int MIN_DISTANCE_CHANGE_LOCATION_PROVIDER = 50;

		/// <summary>
		/// Gets a boolean value from the preference stores, if none found returns the default provided
		/// </summary>
		/// <param name="key">   String identifier of the preference example: DEVICE_ADMIN </param>
		/// <param name="default">  Boolean value if unable to access the key for said preference </param>
		/// <returns>  Boolean </returns>
		public abstract bool getBoolean(String key, bool @default);

		/// <returns> ID  This is a unique id created for each device agent install do not modify unless needed  </returns>
		public abstract String getID();

		/// <summary>
		/// Put boolean into shared preferences.
		/// </summary>
		/// <param name="key">    preference key </param>
		/// <param name="value">  preference value </param>
		public abstract void putBoolean(String key, bool value);

		/// <summary>
		/// Gets Base uri from cofiguration manager </summary>
		/// <returns>  String  </returns>
		public abstract String getBaseUri();

		/// <param name="key">    preference key </param>
		/// <param name="value">  preference value </param>
		public abstract void putString(String key, String value);

		/// <summary>
		/// Same as putString, but encrypts and decript as required rather than hashes as needed in getPassword
		/// </summary>
		/// <param name="key">   </param>
		/// <param name="value"> </param>
		public abstract void putSecuredString(String key, String value);

		/// <summary>
		/// Counterpart of putSecuredString; returns aDefault when no value is stored for key.
		/// </summary>
		public abstract String getSecuredString(String key, string aDefault);

		/// <summary>
		/// Returns the Version String retrieved from local storage setting
		/// </summary>
		/// <returns>  String Device Version </returns>
		public abstract String getVersion();

		/// <summary>
		/// Return the currently used email account
		/// </summary>
		/// <returns>  String current email address </returns>
		public abstract String getEmailAccount();

		/// <summary>
		/// Get Device Group from settings
		/// </summary>
		/// <returns>  String device group </returns>
		public abstract String getGroup_tag();

		/// <summary>
		/// Return device imei as stored in shared preferences
		/// </summary>
		/// <returns>  String device's imei number </returns>
		public abstract String getImei();

		/// <summary>
		/// Gets a value from the preference stores and returns it, if none found returns the default provided </summary>
		/// <param name="key">   </param>
		/// <param name="default"> default value provided back in event no value found
		/// @return </param>
		public abstract String getString(String key, String @default);

		/// <returns>  list of device tags </returns>
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/DeviceTag;>;")]
		public abstract java.util.List getTags();

		/// <summary>
		/// Gets a value from the preference stores and returns it, if none found returns the default provided </summary>
		/// <param name="key">   </param>
		/// <param name="default"> Default value provided back in event no value found </param>
		/// <returns>  Int  value</returns>
		public abstract int getInt(String key, int @default);

		/// <summary>
		/// Put integer into shared preferences </summary>
		/// <param name="key">   </param>
		/// <param name="value"> </param>
		public abstract void putInt(String key, int value);

		/// <summary>
		/// Put long into shared preferences </summary>
		/// <param name="key">   </param>
		/// <param name="value"> </param>
		public abstract void putLong(String key, long value);

		/// <summary>
		/// Gets a value from the preference stores and returns it, if none found returns the default provided </summary>
		/// <param name="key">   </param>
		/// <param name="default"> default value provided back in event no value found
		/// @return </param>
		public abstract long getLong(String key, long @default);

		/// <param name="key">   </param>
		/// <param name="default">
		/// @return </param>
		public abstract double getDouble(String key, double @default);

		/// <param name="key">
		///  </param>
		public abstract void printPrefs(String key);


		/// <param name="key">  </param>
		[Signature("(Ljava/lang/String;Ljava/util/Set<Ljava/lang/String;>;)V")]
		public abstract void putStringSet(String key, java.util.Set s);

		/// <summary>
		/// s is the default, returned when the key holds no set.
		/// </summary>
		[Signature("(Ljava/lang/String;Ljava/util/Set<Ljava/lang/String;>;)Ljava/util/Set<Ljava/lang/String;>;")]
		public abstract java.util.Set getStringSet(String key, java.util.Set s);

		/// <returns>  version code value retrieved from AndroidManifest.xml file. </returns>
		/// <exception cref="Exception">  not found </exception>
		[Throws(new String[]{ "java.lang.Exception" })]
		protected internal abstract int getVersionCodeInt();

		/// <returns>  The base 64 encoded screen shot bitmap zipped </returns>
		public abstract String getProfileImage();

		/// <summary>
		/// Removes key and its value from the store.
		/// </summary>
		public abstract void @remove(String key);


		public virtual bool doOemRegistration()
		{
			// Read through a literal key that has no constant above; an absent key means no OEM
			// registration.
			return getBoolean("do_oem_registration", false);
		}


		public ConfigManagerCommon()
		{
		}

		/// <summary>
		/// Declares URISyntaxException to Java callers through IKVM; the C# compiler does not
		/// enforce it.
		/// </summary>
		[Throws(new string[]
		{
			"java.net.URISyntaxException"
		})]
		public virtual string getWsBase(string host)
		{
			// StringUtils.isNotEmpty treats null and "" alike, so both fall through to the address
			// built from getBaseUri.
			if (StringUtils.isNotEmpty(java.lang.CharSequence.Cast(host)))
			{
				// These are plain text swaps over the whole string, so every "8080" is changed,
				// not only the port. Example: a ws scheme on 8080 becomes wss on 443.
				if (getBoolean("force_wss", false))
				{
					host = StringUtils.replace(host, "ws:", "wss:");
					host = StringUtils.replace(host, "8080", "443");
				}
				// Runs after force_wss, so when both flags are set force_ws wins and the host ends
				// as ws on 8080.
				if (getBoolean("force_ws", false))
				{
					host = StringUtils.replace(host, "wss:", "ws:");
					host = StringUtils.replace(host, "443", "8080");
				}
				// An explicit host returns here; the force flags never touch the fallback address
				// below.
				return host;
			}
			string wsBase = getBaseUri();
			// Drops the rest/ segment, then switches the scheme by replacing "http": an http base
			// becomes ws and an https base becomes wss. StringUtils.replace returns null for a
			// null base.
			wsBase = StringUtils.replace(wsBase, "rest/", "");
			wsBase = StringUtils.replace(wsBase, "http", "ws");
			return wsBase;
		}

		/// <summary>
		/// Returns the device's password, derived from the device unique ID for a stable password.
		/// </summary>
		/// <returns>  String Device Password </returns>
		public virtual string getPassword()
		{
			// Derived from the install ID, so the same install always gets the same password.
			string password = IdTools.generateAccessID(getID());
			// isEmpty covers both null and "", so either falls back to the fixed value below,
			// which every device without a usable derived value shares.
			if (StringUtils.isEmpty(java.lang.CharSequence.Cast(password)))
			{
				password = "1fe4e4f2";
			}
			return password;
		}

		public virtual string getNumericPassword(int length)
		{
			// The requested length goes to IdTools here; the clipping below applies only to the
			// fallback.
			string password = IdTools.generateNumbersOnlyAccessID(getID(), java.lang.Integer.valueOf(length));
			if (StringUtils.isEmpty(java.lang.CharSequence.Cast(password)))
			{
				// The fallback string is 27 digits long.
				password = "826140174926349588221126312";
				// A request above 27 is cut to 26 digits (Length - 1); for example, 40 gives 26,
				// while exactly 27 returns all 27. A negative length makes Substring throw
				// ArgumentOutOfRangeException.
				if (length > password.Length)
				{
					length = password.Length - 1;
				}
				password = password.Substring(0, length);
			}
			return password;
		}

		public virtual void persistLocation(LocationCommon deviceLocation, long timeInMillis)
		{
			// Values are stored as strings, so readers must parse them back. The writes happen one
			// by one, so a failure midway can leave latitude updated while longitude or time still
			// hold older values.
			try
			{
				putString(LAST_LOCATION_LATITUDE, java.lang.Double.valueOf(deviceLocation.getLatitude()).toString());
				putString(LAST_LOCATION_LONGITUDE, java.lang.Double.valueOf(deviceLocation.getLongitude()).toString());
				putString(LAST_LOCATION_TIME, java.lang.Long.toString(timeInMillis));
			}
			catch (Exception ex)
			{
				// Any failure, including a null deviceLocation, is logged and swallowed; callers
				// get no signal that nothing was saved.
				log.@error("", ex);
			}
		}

		/// <summary>
		/// Consent is inferred from the wizard being finished (SHOW_WIZARD false);
		/// DATA_COLLECT_CONSENT is not read here. A missing SHOW_WIZARD key counts as no consent.
		/// </summary>
		public virtual bool didUserConsentDataCollect()
		{
			return !getBoolean(SHOW_WIZARD, true);
		}

		/// <summary>
		/// True only when OEM registration is requested and the wizard is still pending; a missing
		/// SHOW_WIZARD key counts as pending.
		/// </summary>
		public virtual bool isOemRegistrationPreEnroll()
		{
			return doOemRegistration() && getBoolean(SHOW_WIZARD, true);
		}
	}
}
