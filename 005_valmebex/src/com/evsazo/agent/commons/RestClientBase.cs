/*
 * Implements the shared HTTP client an agent uses to talk to its management server: device
 * registration, location and result uploads, generic data updates and GET reads. Every upload goes
 * through SendStringToServer, which builds a JSON POST with Basic authorization and account
 * headers, while reads go through getStringFromServer. Both check the URL with managerBase, call
 * checkNetwork, and pass failures to handleNetworkException inside the request block. Server
 * replies to uploads are read by handleResponseFromPost, which can trigger re-registration, lock
 * or unlock, push handling, or, for JSON metadata, a ManagersReadyTask on managerBase's executor.
 * Retry state such as registration_pending, location_update_pending and send_result_pending is
 * kept in configManagerCommon and set on failure. init must run before any network method, since
 * the request and registration paths dereference managerBase and configManagerCommon.
 */
using System.Runtime.CompilerServices;
using java.net;
using java.util;
using org.apache.commons.collections4;
using org.apache.commons.io;
using org.apache.commons.lang3;
using org.apache.http.client;
using org.slf4j;
using com.evsazo.entities;
using com.evsazo.entities.data;
using com.evsazo.agent.commons.exceptions;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.tools;
using CharSequence = java.lang.CharSequence;
using Exception = java.lang.Exception;

namespace com.evsazo.agent.commons
{

/// <summary>
/// Abstract base: subclasses implement the platform hooks below and may override the virtual
/// defaults, such as getRegistrationServiceName, isGetIMEI and onPreRegister, to change what
/// registration sends.
/// </summary>
public abstract class RestClientBase
{
 /// <summary>
 /// Shared with the nested Runnable tasks, which log through RestClientBase.log.
 /// </summary>
 internal static Logger log = LoggerFactory.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(RestClientBase).TypeHandle));
 /// <summary>
 /// Notified after each HTTP 200 response, and after 201 for POSTs; observers run inside a try, so
 /// a failing observer does not fail the request.
 /// </summary>
 public ValrerelObservable onNetworkSuccess = new ValrerelObservable();
 /// <summary>
 /// Notified from handleNetworkException for every request failure except NotConnectedException.
 /// </summary>
 public ValrerelObservable onNetworkError = new ValrerelObservable();
 /// <summary>
 /// Static and unsynchronized, so it counts requests across all instances; it only tags the debug
 /// log lines so a send and its log entry can be matched.
 /// </summary>
 public static int serverAccessCounter = 0;
 public ConfigManagerCommon configManagerCommon;
 internal RestClientBase restClientBase;
 protected internal ManagerBase managerBase;
 /// <summary>
 /// Convenience overload that issues a GET; see the two-argument version for status and error
 /// handling.
 /// </summary>
 virtual public string getStringFromServer(string urlString)
 {
  return getStringFromServer(urlString, "GET");
 }

 /// <summary>
 /// Run on managerBase.threadExecutor by ManagersReadyTask when a JSON reply carries a data map;
 /// isFromRegister tells whether the reply came from registration.
 /// </summary>
 abstract protected internal bool doWhenManagersAreReady(bool isFromRegister, ResponseMetaData rmd);

 /// <summary>
 /// Receives the payload of a push: reply with the 'push:' text removed.
 /// </summary>
 abstract protected internal void handlePushResponse(string messagePart);

 /// <summary>
 /// Called from setDeviceData while the registration Device is being filled, after the common
 /// fields are set.
 /// </summary>
 abstract protected internal void setOSSpecificData(Device d);

 /// <summary>
 /// Called during registration only when the send_location OEM flag and data-collection consent
 /// both hold.
 /// </summary>
 abstract protected internal void setLocation(Device d);

 abstract protected internal string getDeviceType();

 /// <summary>
 /// SendStringToServer passes the outgoing body as both arguments and ignores the result;
 /// getStringFromServer passes the response and logs what this returns.
 /// </summary>
 abstract protected internal string printJson(string str1, string str2);

 /// <summary>
 /// Called after the URL check and before the connection opens; anything it throws reaches the
 /// caller without going through handleNetworkException, since it runs outside the request's try
 /// block.
 /// </summary>
 abstract protected internal void checkNetwork();

 /// <summary>
 /// Builds the Basic Authorization value from the UTF-8 bytes of 'user:password' or 'id:authToken'.
 /// </summary>
 abstract protected internal string encodeBase64ToString(byte[] barr);

 /// <summary>
 /// Called from handleResponseString on a 401 to a forced registration URL, unless
 /// dontShowBadAuthTokenMessage returns true.
 /// </summary>
 public abstract void notifyBadAuthToken(string message);

 abstract protected internal void handleAccountPrefs(HashMap hm);

 abstract protected internal void showUserMessage(string str);

 abstract protected internal void handleZeroTouch(HashMap hm);

 /// <summary>
 /// GET overload: returns the raw body when type is String, otherwise the body mapped from JSON.
 /// </summary>
 virtual public object getDataFromServer(string url, java.lang.Class type)
 {
  return getDataFromServer(url, type, "GET");
 }

 /// <summary>
 /// Non-throwing overload: send failures are queued as pending network ops instead of propagating.
 /// </summary>
 virtual public void updateData(object @object, string path)
 {
  updateData(@object, path, false);
 }

 /// <summary>
 /// Must run before the other methods, because the request and registration paths use both
 /// references without null checks.
 /// </summary>
 virtual public void init(ManagerBase managerBase, ConfigManagerCommon configManagerCommon)
 {
  this.managerBase = managerBase;
  this.configManagerCommon = configManagerCommon;
 }

 /// <summary>
 /// Non-forced registration; sendSmaller is handed on to onPreRegister.
 /// </summary>
 virtual public void register(bool sendSmaller)
 {
  register(sendSmaller, false);
 }

 /// <summary>
 /// Reports one coordinate pair; without data-collection consent nothing is sent and
 /// location_update_pending is left as it was.
 /// </summary>
 virtual public void sendLocation(double location_latitude, double location_longitude)
 {
  try
  {
   if (!configManagerCommon.didUserConsentDataCollect())
   {
    log.warn("user didn't approve, will not collect location data");
    return;
   }

   log.info("sendLocation to server :" + location_latitude + "," + location_longitude);

   // A fresh Device keyed by this agent's id carries the coordinates.
   Device device = new Device(configManagerCommon.getID());

   device.setLat(java.lang.Double.valueOf(location_latitude));
   device.setLon(java.lang.Double.valueOf(location_longitude));

   string jsonstr = JsonTools.get().ObjToString(device);
   string urlstr = configManagerCommon.getBaseUri() + "updateloc/";
   string response = SendStringToServer(jsonstr, urlstr);
   // Cleared only after SendStringToServer returns, which needs a 200 or 201 reply; any exception
   // skips this and the catch sets the flag to true.
   configManagerCommon.putBoolean("location_update_pending", false);
   managerBase.getLocationHandlerBase().resetPendingLocationInsideTime();

   // A non-empty reply is handled like any POST reply; if handleResponseFromPost throws, the catch
   // below sets location_update_pending back to true.
   if (StringUtils.isNotEmpty(CharSequence.Cast(response)))
   {
    handleResponseFromPost(response, false);
   }
  }
  catch (Exception e)
  {

   try
   {
    // HTTP failures log only the status code; other exceptions are logged with their stack trace.
    if (e is HttpResponseException)
    {
     HttpResponseException httpEx = (HttpResponseException) e;
     log.error("http error: " + httpEx.getStatusCode());
    }
    else
    {
     log.error("", e);
    }
   }
   catch (Exception e2)
   {
    log.error("", e2);
   }

   // Marks the update for retry; the coordinates themselves are not stored here.
   configManagerCommon.putBoolean("location_update_pending", true);
  }
 }

 /// <summary>
 /// Posts an already serialised result. pending_result_json is cleared only after a successful
 /// send, so a failed send keeps whatever the caller stored there (see the three-argument
 /// sendResult).
 /// </summary>
 virtual public void sendResult(string msgJson)
 {
  try
  {
   // An empty body counts as a failure: the exception lands in the catch, which sets
   // send_result_pending to true.
   if (StringUtils.isEmpty(CharSequence.Cast(msgJson)))
   {
    throw new Exception("empty reslut string");
   }
   string urlstr = configManagerCommon.getBaseUri() + "result/";
   string response = SendStringToServer(msgJson, urlstr);
   configManagerCommon.putBoolean("send_result_pending", false);
   configManagerCommon.putString("pending_result_json", "");
   if (StringUtils.isNotEmpty(CharSequence.Cast(response)))
   {
    handleResponseFromPost(response, false);
   }
  }
  catch (Exception e)
  {
   log.error("", e);
   try
   {
    if (e is HttpResponseException)
    {
     HttpResponseException httpEx = (HttpResponseException) e;
     log.error("http error: " + httpEx.getStatusCode());
    }
    else
    {
     log.error("", e);
    }
   }
   catch (Exception e2)
   {
    log.error("", e2);
   }

   configManagerCommon.putBoolean("send_result_pending", true);
  }
 }

 virtual public void register()
 {
  register(false, false);
 }

 /// <summary>
 /// Joins the base URI, a '/' and url, then reads with the given HTTP method.
 /// </summary>
 virtual public object getDataFromServer(string url, java.lang.Class type, string method)
 {
  string urlstr = configManagerCommon.getBaseUri() + "/" + url;

  string response = getStringFromServer(urlstr, method);

  // Compares canonical class names case-insensitively: when type is java.lang.String the body is
  // returned untouched, otherwise it is parsed from JSON into type.
  if (java.lang.String.instancehelper_equalsIgnoreCase(type.getCanonicalName(), ikvm.runtime.Util.getClassFromTypeHandle(typeof(string).TypeHandle).getCanonicalName()))
  {
   return response;
  }

  return JsonTools.get().StrToObj(response, type);
 }

 /// <summary>
 /// Empty user and password make addAuthToken fall back to id:authToken authorization.
 /// </summary>
 virtual public string SendStringToServer(string str, string _urlstr)
 {
  return SendStringToServer(str, _urlstr, "", "");
 }

 /// <summary>
 /// Checks the reply text in a fixed order: empty, 'unregistered' or 'resync', 'lock', 'unlock',
 /// 'push:', then JSON metadata. Each recognised case returns; any other reply, or one whose JSON
 /// handling throws, reaches the exceptions at the end.
 /// </summary>
 virtual public void handleResponseFromPost(string responseString, bool fromRegister)
 {
  try
  {
   // Empty or null replies are accepted without action.
   if (StringUtils.isEmpty(CharSequence.Cast(responseString)))
   {
    log.@debug("empty resonse from server, nothing to do");
    return;
   }

   // Case-insensitive. A reply to registration only sets registration_pending, so register is not
   // called again from inside its own reply handling; any other reply re-registers at once.
   if (java.lang.String.instancehelper_equalsIgnoreCase(responseString, "unregistered") || java.lang.String.instancehelper_equalsIgnoreCase(responseString, "resync"))
   {
    if (fromRegister)
    {
     configManagerCommon.putBoolean("registration_pending", true);
    }
    else
    {
     register();
    }

    return;
   }

   // Case-sensitive prefix test, unlike the 'unlock' test. isDoLockFromRegister is checked
   // whatever fromRegister is, so a subclass returning false ignores every lock reply.
   if (java.lang.String.instancehelper_startsWith(responseString, "lock"))
   {
    if (!isDoLockFromRegister())
    {
     return;
    }

    string extraInfo = "";

    // StringUtils.split treats adjacent separators as one and drops empty tokens: 'lock:abc' gives
    // 'abc', 'lock::x' gives 'x', 'lock:a:b' gives 'a', and plain 'lock' gives an empty string.
    string[] parts = StringUtils.split(responseString, ":");

    if (parts.Length > 1)
    {
     extraInfo = parts[1];
    }
    managerBase.doLock(extraInfo);
    return;
   }
   else if (StringUtils.equalsIgnoreCase(CharSequence.Cast(responseString), CharSequence.Cast("unlock")))
   {
    managerBase.doUnlock();
    return;
   }
   else if (StringUtils.startsWith(CharSequence.Cast(responseString), CharSequence.Cast("push:")))
   {
    // replace removes every occurrence of 'push:', not only the prefix, before the payload is
    // passed on.
    handlePushResponse(StringUtils.replace(responseString, "push:", ""));
    return;
   }
   else
   {
    try
    {
     // Sanitised, then parsed as ResponseMetaData; a parse failure is logged and falls through to
     // the throw below.
     responseString = SecurityTools.sanitizeJSON(responseString);
     ResponseMetaData responseMetaData = (ResponseMetaData)JsonTools.get().StrToObj(responseString, ikvm.runtime.Util.getClassFromTypeHandle(typeof(ResponseMetaData).TypeHandle));

     // Replies without a data map are accepted but trigger nothing.
     if (responseMetaData.getData() != null)
     {
      // The token is saved before the task is queued.
      if (responseMetaData.getData().containsKey("authToken"))
      {
       string authToken = (string) responseMetaData.getData().get("authToken");

       managerBase.saveAuthTokenToLocalStorage(authToken);
      }

      // Runs on managerBase.threadExecutor, so this method returns without waiting for
      // doWhenManagersAreReady.
      managerBase.threadExecutor.execute(new ManagersReadyTask(this, fromRegister, responseMetaData));
     }

     return;
    }
    catch (Exception e2)
    {
     log.error("", e2);
    }
   }
  }
  catch (Exception e1)
  {
   log.error("", e1);
  }

  // Reached only when nothing above returned. A reply containing 'html>' is reported without its
  // body; any other reply is included in the message.
  if (StringUtils.contains(CharSequence.Cast(responseString), CharSequence.Cast("html>")))
  {
   throw new Exception("unexpected response from server");
  }

  throw new Exception("unexpected response from server -> " + responseString);
 }

 /// <summary>
 /// Checked for every 'lock' reply; returning false ignores the lock.
 /// </summary>
 virtual protected internal bool isDoLockFromRegister()
 {
  return true;
 }

 /// <summary>
 /// Each register overload is synchronized on this instance, so concurrent registrations run one
 /// after another; each fills one default and calls the next, ending at the five-argument version.
 /// </summary>
 [MethodImpl(MethodImplOptions.Synchronized)]
 virtual public HashMap register(bool sendSmaller, bool force)
 {
  return register(sendSmaller, force, false);
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 virtual public HashMap register(bool sendSmaller, bool force, bool isafwprovision)
 {
  return register(sendSmaller, force, isafwprovision, null);
 }

 [MethodImpl(MethodImplOptions.Synchronized)]
 virtual public HashMap register(bool sendSmaller, bool force, bool isafwprovision, string pairingCode)
 {
  return register(sendSmaller, force, isafwprovision, pairingCode, null);
 }

 /// <summary>
 /// Returns null when registration is skipped for a student, a suspended user without force, or a
 /// missing id. It returns a map with retcode 200 on success or on the multi-user skip, and
 /// otherwise a map with retcode and message, plus the exception in some cases. Missing consent
 /// throws inside the try, so it yields retcode 500.
 /// </summary>
 [MethodImpl(MethodImplOptions.Synchronized)]
 virtual public HashMap register(bool sendSmaller, bool force, bool isafwprovision, string pairingCode, HashMap props)
 {
  if (managerBase != null && managerBase.isStudent())
  {
   log.@debug("student then will not register");
   return null;
  }

  // A pending SSO registration always forces a full registration.
  int is_sso_registration_pending = configManagerCommon.getBoolean("is_sso_registration_pending", false) ? 1 : 0;

  if (is_sso_registration_pending != 0)
  {
   force = true;
  }

  // OEM forced registration applies once: until afterRegisterSuccess sets
  // do_oem_registration_force_done, it forces a full send with sendSmaller false.
  int is_force = configManagerCommon.getBoolean("do_oem_registration_force", false) ? 1 : 0;

  if (is_force != 0)
  {
   int is_force_done = configManagerCommon.getBoolean("do_oem_registration_force_done", false) ? 1 : 0;

   if (is_force_done == 0)
   {
    sendSmaller = false;
    force = true;
   }
  }

  // Suspended users register only when forced.
  if (!force && managerBase.isSuspended)
  {
   log.@debug("will not do non force register for suspended user");
   return null;
  }

  // retcode starts at 200 and is overwritten only by the failure handling.
  HashMap res = new HashMap();
  res.put("retcode", java.lang.Integer.valueOf(200));

  try
  {
   // Errors from getCurrentUserId are logged and registration continues.
   int currUserId = getCurrentUserId();

   // When managerBase denies multi-user registration, a user other than 0 skips non-forced
   // registration and gets the retcode 200 map without contacting the server.
   if (!force && currUserId != 0 && managerBase.denyMutiUserRegistration())
   {
    log.@debug("only user 0 does registrations, current user is: " + currUserId);
    return res;
   }
  }
  catch (Exception e)
  {
   log.error("", e);
  }

  try
  {
   // Consent is not needed for OEM registration; the exception is caught below and leads to
   // retcode 500 and onRegisterFailed.
   if (!configManagerCommon.didUserConsentDataCollect() && !configManagerCommon.doOemRegistration())
   {
    log.warn("user didn't approve, will not register");
    throw new Exception("missing consent for registration");
   }

   // Built here and rebuilt if onPreRegister returns true, since the hook may change what
   // getBaseUri or getRegistrationServiceName return.
   string registerUrl = buildRegisterUrl(force, isafwprovision);
   string id = configManagerCommon.getID();

   // A missing id stops only non-forced, non-OEM registration; other sends go ahead with the empty
   // id.
   if ((StringUtils.isEmpty(CharSequence.Cast(id)) && !force && is_force == 0))
   {
    log.error("cant get id, wont register yet");
    return null;
   }

   Device device = new Device(id);

   // The returned key-ver2 password is non-null only for a forced registration where
   // isAddKeyVerToRegisteration is true.
   string keyVer2Password = setDeviceData(force, pairingCode, device, props);

   if (force)
   {
    sendSmaller = false; // send the whole thing...
   }

   // Non-zero means the hook asked for the URL to be rebuilt.
   int display_registerUrl = onPreRegister(device, sendSmaller, force) ? 1 : 0;

   if (display_registerUrl != 0)
   {
    registerUrl = buildRegisterUrl(force, isafwprovision);
   }

   string deviceJsonString = JsonTools.get().ObjToString(device);

   // Throws on any status other than 200 or 201, so the steps below run only after the server
   // accepted the send.
   string responseFromServer = SendStringToServer(deviceJsonString, registerUrl, "", "", props);
   res.put("responseFromServer", responseFromServer);

   // Stores the last-sent values and then handles the reply, which may throw and send control to
   // the failure handling.
   afterRegisterSuccess(device, responseFromServer);

   if (force)
   {
    // The password is saved only when the send succeeded and keyver2 is still enabled.
    if (StringUtils.isNotEmpty(CharSequence.Cast(keyVer2Password)) && configManagerCommon.getBoolean("keyver2", false))
    {
     doSaveKeyVer2(keyVer2Password);
    }
    onForceRegisterDoneSuccess();
   }

   return res;
  }
  catch (Exception e)
  {

   try
   {
    if (e is HttpResponseException)
    {
     HttpResponseException httpEx = (HttpResponseException) e;
     log.error("http error: " + httpEx.getStatusCode());

     // A 401 clears registration_pending, stamps last_sync_time and returns before
     // onRegisterFailed, so this class schedules no retry for it.
     if (httpEx.getStatusCode() == 401)
     {
      configManagerCommon.putBoolean("registration_pending", false);

      long ts = Calendar.getInstance().getTimeInMillis();
      configManagerCommon.putString("last_sync_time", java.lang.Long.toString(ts));

      res.put("retcode", java.lang.Integer.valueOf(httpEx.getStatusCode()));
      res.put("message", "Unauthorized");

      return res;
     }
     else
     {
      res.put("retcode", java.lang.Integer.valueOf(httpEx.getStatusCode()));
      res.put("message", httpEx.getMessage());
     }
    }
    else
    {
     log.error("", e);

     res.put("retcode", java.lang.Integer.valueOf(500));

     // Handshake failures get a fixed hint about date and time settings instead of the exception
     // message.
     if (e is javax.net.ssl.SSLHandshakeException)
     {
      res.put("message", "There was an error creating a secure connection to the server (Try to check date and time settings)");
     }
     else
     {
      res.put("message", e.getMessage());
      res.put("exception", e);
     }
    }
   }
   catch (Exception e3)
   {
    log.error("", e3);
   }

   // Reached for every failure except 401; sets registration_pending so registration is retried
   // later.
   onRegisterFailed();

   return res;
  }
 }

 /// <summary>
 /// Returning 0 always passes the user check in register.
 /// </summary>
 virtual public int getCurrentUserId()
 {
  return 0;
 }

 /// <summary>
 /// Example: force and isafwprovision give base + 'register1/?force=true&amp;afwprovision=true';
 /// isafwprovision alone gives base + 'register1/?afwprovision=true'.
 /// </summary>
 private string buildRegisterUrl(bool force, bool isafwprovision)
 {
  string url = configManagerCommon.getBaseUri() + getRegistrationServiceName() + "/";

  if (force)
  {
   url = url + "?force=true";
  }

  if (isafwprovision)
  {
   url = url + (force ? "&" : "?") + "afwprovision=true";
  }

  return url;
 }

 /// <summary>
 /// By the time setOSSpecificData runs, the properties map is non-null, because
 /// setAccountPrefsVersion creates it when missing.
 /// </summary>
 private string setDeviceData(bool force, string pairingCode, Device device, HashMap props)
 {
  setFCMRegistrationId(device);

  setOs(device);

  setLargeSyncAtributes(device);

  string keyVer2Password = setForceExtraData(force, pairingCode, device);

  setAccountPrefsVersion(device);

  setOSSpecificData(device);

  if (managerBase.getOEMBoolean("send_location", true))
  {
   if (configManagerCommon.didUserConsentDataCollect())
   {
    setLocation(device);
   }
   else
   {
    log.warn("user didn't approve, will not collect location data");
   }
  }

  // MapUtils.getString returns null for a null map, so this is skipped when no props were passed.
  if (MapUtils.getString(props, "zeroTouchStatus") != null)
  {
   if (MapUtils.isEmpty(device.getProperties()))
   {
    device.setProperties(new HashMap());
   }

   device.getProperties().put("zeroTouchStatus", MapUtils.getString(props, "zeroTouchStatus"));
  }

  return keyVer2Password;
 }

 /// <summary>
 /// Runs after the device is filled and before it is serialised; returning true makes register
 /// rebuild the URL.
 /// </summary>
 virtual public bool onPreRegister(Device device, bool sendSmaller, bool force)
 {
  return false;
 }

 virtual public string SendStringToServer(string str, string _urlstr, string user, string pwd)
 {
  return SendStringToServer(str, _urlstr, user, pwd, null);
 }

 /// <summary>
 /// Always POSTs JSON. For 200 or 201 it returns the body unless that starts with 'error:'. Other
 /// statuses pass the body to handleResponseFromPost, marked as a registration reply when the URL
 /// starts with the registration endpoint, then throw HttpResponseException. Exceptions inside the
 /// request block go through handleNetworkException before being rethrown.
 /// </summary>
 virtual public string SendStringToServer(string str, string _urlstr, string user, string pwd, HashMap props)
 {
  serverAccessCounter++;
  string showData = str;
  // The result is not used here; the body is passed as both arguments.
  printJson(str, showData);

  try
  {
   if (props != null && props.containsKey("queryparams"))
   {
    HashMap queryparams = (HashMap) props.get("queryparams");

    if (queryparams != null)
    {
     Iterator keys = queryparams.keySet().iterator();
     while (keys.hasNext())
     {
      object key = keys.next();
      try
      {
       string strKey = (string) key;
       string val = (string) queryparams.get(strKey);
       if (java.lang.String.instancehelper_contains(_urlstr, CharSequence.Cast("?")))
       {
        _urlstr = _urlstr + "&" + strKey + "=" + val;
       }
       else
       {
        _urlstr = _urlstr + "?" + strKey + "=" + val;
       }
      }
      catch (Exception e2)
      {
       log.error("", e2);
      }
     }
    }
   }
  }
  catch (Exception e1)
  {
   log.error("", e1);
  }

  log.@debug("<<<--------<<<" + serverAccessCounter + ">>>--------->>>> sending to server: " + _urlstr + " data length: " + (showData == null ? 0 : showData.Length) + " <<<--------<<<" + serverAccessCounter + ">>>------->>>>");

  // URLs rejected by managerBase.checkIsUrlAllowed fail here, before any connection is opened.
  if (!managerBase.checkIsUrlAllowed(_urlstr, "https://"))
  {
   throw new Exception("Not Allowed: " + _urlstr);
  }

  checkNetwork();

  HttpURLConnection conn = null;

  {
   try
   {
    URL url = new URL(_urlstr);

    conn = (HttpURLConnection) url.openConnection();

    // An empty user means Basic auth built from the device id and managerBase's auth token.
    addAuthToken(conn, user, pwd);

    conn.setDoOutput(true);

    // Both timeouts default to two minutes: 2 * 60 * 1000 = 120000 ms.
    int connectionTimeout = configManagerCommon.getInt("connection_timeout", 2 * 60 * 1000);
    int readTimeout = configManagerCommon.getInt("read_timeout", 2 * 60 * 1000);

    conn.setConnectTimeout(connectionTimeout);
    conn.setReadTimeout(readTimeout);

    conn.setRequestMethod("POST");
    conn.setRequestProperty("Content-Type", "application/json");

    // Configured headers are set first, so entries in props 'headers' can override them,
    // Content-Type included.
    setAccountHeader(conn);

    try
    {
     if (props != null && props.containsKey("headers"))
     {
      HashMap headers = (HashMap) props.get("headers");

      if (headers != null)
      {
       Iterator keys = headers.keySet().iterator();
       while (keys.hasNext())
       {
        object key = keys.next();
        try
        {
         string strKey = (string) key;
         string val = (string) headers.get(strKey);
         conn.setRequestProperty(strKey, val);
        }
        catch (Exception e3)
        {
         log.error("", e3);
        }
       }
      }
     }
    }
    catch (Exception e2)
    {
     log.error("", e2);
    }

    // Writing the body sends the request; getResponseCode then waits for the status.
    java.io.OutputStream os = conn.getOutputStream();
    os.write(java.lang.String.instancehelper_getBytes(str));
    os.flush();

    int respCode = conn.getResponseCode();
    // Reads and parses the body before the status switch; this may throw MDMNetworkException for a
    // FAILURE result, or call notifyBadAuthToken on a 401.
    string response = handleResponseString(conn, respCode, _urlstr);

    switch (respCode)
    {
    //http codes 200\201
     case HttpURLConnection.HTTP_CREATED:
     case HttpURLConnection.HTTP_OK:
      {
       try
       {
        onNetworkSuccess.notifyObservers();
       }
       catch (Exception e)
       {
        log.error("", e);
       }

       // A success reply starting with 'error:' becomes RestClientExceptionFromServer; for example
       // 'error: bad id' gives the message 'bad id'.
       if (StringUtils.isNotEmpty(CharSequence.Cast(response)) && java.lang.String.instancehelper_startsWith(response, "error:"))
       {
        string errorMessage = java.lang.String.instancehelper_replace(response, CharSequence.Cast("error: "), CharSequence.Cast(""));
        log.warn("got an error string from the server: " + errorMessage);
        throw new RestClientExceptionFromServer(errorMessage);
       }

       return response;
      }
    }

    string responsemessage = conn.getResponseMessage();

    // Bodies with an error status are still read, so replies such as 'unregistered' or 'lock' take
    // effect; if the body is unrecognised, handleResponseFromPost throws and that exception
    // replaces the HttpResponseException below.
    handleResponseFromPost(response, java.lang.String.instancehelper_startsWith(_urlstr, configManagerCommon.getBaseUri() + getRegistrationServiceName() + "/"));

    throw new HttpResponseException(respCode, "Failed : HTTP error code : " + respCode + " ," + responsemessage);
   }
   catch (Exception e)
   {
    e.printStackTrace();

    log.error("", e);

    handleNetworkException(e);

    // Rethrown after the error observers ran, so callers choose how to retry.
    throw e;
   }
   finally
   {
    try
    {
     // Disconnect runs on every path, success or failure.
     if (conn != null)
     {
      conn.disconnect();
     }
    }
    catch (Exception e)
    {
     log.error("", e);
    }
   }
  }
 }

 /// <summary>
 /// The success flags are stored before the reply is handled, so they stay set even if
 /// handleResponseFromPost then throws.
 /// </summary>
 virtual public void afterRegisterSuccess(Device device, string responseFromServer)
 {
  managerBase.setRegisteredOnServer(true);
  configManagerCommon.putBoolean("registration_pending", false);
  configManagerCommon.putBoolean("is_sso_registration_pending", false);
  configManagerCommon.putBoolean("do_oem_registration_force_done", true);

  // first_register is written once, while it is still 0.
  long first_register = configManagerCommon.getLong("first_register", 0);

  if (first_register == 0)
  {
   configManagerCommon.putLong("first_register", java.lang.System.currentTimeMillis());
  }

  long ts = Calendar.getInstance().getTimeInMillis();
  configManagerCommon.putString("last_sync_time", java.lang.Long.toString(ts));

  try
  {
   // Only non-empty values overwrite the last-sent copies, so a field missing from this send keeps
   // its previous value.
   if (StringUtils.isNotEmpty(CharSequence.Cast(device.getEmailAccount())))
   {
    configManagerCommon.putString("last_sent_email_account", device.getEmailAccount());
   }

   if (StringUtils.isNotEmpty(CharSequence.Cast(device.getVersion())))
   {
    configManagerCommon.putString("last_sent_app_version", device.getVersion());
   }

   if (StringUtils.isNotEmpty(CharSequence.Cast(device.getGroupTag())))
   {
    configManagerCommon.putString("last_sent_group", device.getGroupTag());
   }

   if (StringUtils.isNotEmpty(CharSequence.Cast(device.getImei())))
   {
    configManagerCommon.putString("last_sent_imei", device.getImei());
   }

   if (StringUtils.isNotEmpty(CharSequence.Cast(device.getRabbitClusterName())))
   {
    configManagerCommon.putString("last_reported_rabbit_cluster_name", device.getRabbitClusterName());
   }

   List tags = device.getTags();

   // Tag names go into a set, so duplicate names collapse; a null or empty tag list leaves
   // last_sent_tags unchanged.
   if (tags != null && tags.size() > 0)
   {
    HashSet tagNames = new HashSet();

    Iterator tag = tags.iterator();
    while (tag.hasNext())
    {
     DeviceTag appTag = (DeviceTag) tag.next();
     tagNames.add(appTag.getName());
    }
    configManagerCommon.putStringSet("last_sent_tags", tagNames);
   }
  }
  catch (Exception e)
  {
   log.error("", e);
  }

  if (StringUtils.isNotEmpty(CharSequence.Cast(responseFromServer)))
  {
   // Passes fromRegister true, so 'unregistered' or 'resync' only sets registration_pending
   // instead of calling register again.
   handleResponseFromPost(responseFromServer, true);
  }
 }

 /// <summary>
 /// Empty by default; called only after a forced registration succeeds with keyver2 enabled.
 /// </summary>
 virtual public void doSaveKeyVer2(string keyVer2Password)
 {
 }

 /// <summary>
 /// Each step has its own try, so one failure does not stop the others.
 /// </summary>
 private void onForceRegisterDoneSuccess()
 {
  try
  {
   managerBase.handlePendingDefPrefs();
  }
  catch (Exception e)
  {
   log.error("", e);
  }

  try
  {
   // Queued on the executor; FullSyncTask checks do_full_sync only when it runs.
   managerBase.threadExecutor.execute(new FullSyncTask(this));
  }
  catch (Exception e)
  {
   log.error("", e);
  }

  // The skip flag is cleared before the late-permissions call, so that call runs once even if it
  // throws.
  if (configManagerCommon.getBoolean("is_skip_permission_grant_until_first_register", false))
  {
   configManagerCommon.putBoolean("is_skip_permission_grant_until_first_register", false);

   try
   {
    managerBase.doOnLatePermissionsGrant();
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }
 }

 /// <summary>
 /// Also sets register_was_done_without_sending_gcmid, which setFCMRegistrationId resets on the
 /// next registration that has a registration id.
 /// </summary>
 virtual public void onRegisterFailed()
 {
  configManagerCommon.putBoolean("registration_pending", true);
  configManagerCommon.putBoolean("register_was_done_without_sending_gcmid", true);
 }

 /// <summary>
 /// An empty registration id is still sent, but the device is marked unregistered and
 /// gcm_register_pending is set.
 /// </summary>
 private void setFCMRegistrationId(Device device)
 {
  string registrationId = managerBase.getRegistrationId();
  {
   if (StringUtils.isEmpty(CharSequence.Cast(registrationId)))
   {
    log.error("empty registrationId, will set gcm_register_pending true");
    managerBase.setRegisteredOnServer(false);
    configManagerCommon.putBoolean("gcm_register_pending", true);
    configManagerCommon.putBoolean("register_was_done_without_sending_gcmid", true);
   }
   else
   {
    configManagerCommon.putBoolean("register_was_done_without_sending_gcmid", false);
   }
  }

  device.setRegID(registrationId);

  // When a project is stored, it is sent as properties.pushDataFromAgent.fcm.project, creating the
  // nested maps as needed; an existing pushDataFromAgent map keeps its other entries.
  string curr_regid_project = configManagerCommon.getString("curr_regid_project", "");

  if (StringUtils.isNotEmpty(CharSequence.Cast(curr_regid_project)))
  {
   try
   {
    if (device.getProperties() == null)
    {
     device.setProperties(new HashMap());
    }

    if (device.getProperties().get("pushDataFromAgent") == null)
    {
     device.getProperties().put("pushDataFromAgent", new HashMap());
    }

    HashMap pushDataFromAgent = (HashMap) device.getProperties().get("pushDataFromAgent");

    HashMap fcm = new HashMap();
    fcm.put("project", curr_regid_project);

    pushDataFromAgent.put("fcm", fcm);

    device.getProperties().put("pushDataFromAgent", pushDataFromAgent);
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }
 }

 /// <summary>
 /// Any os.name containing 'windows', in any case, gives WINDOWS; every other value gives ANDROID.
 /// </summary>
 private void setOs(Device device)
 {
  string osname = java.lang.System.getProperty("os.name");
  string osname_lowercase = java.lang.String.instancehelper_toLowerCase(osname);

  if (java.lang.String.instancehelper_contains(osname_lowercase, CharSequence.Cast("windows")))
  {
   device.setOs("WINDOWS");
  }
  else
  {
   device.setOs("ANDROID");
  }
 }

 /// <summary>
 /// The body sits in one try: an exception stops the remaining fields, but registration continues
 /// with whatever was already set.
 /// </summary>
 private void setLargeSyncAtributes(Device device)
 {
  try
  {
   onPreSetLargeSyncAtributes();

   string version = configManagerCommon.getVersion();

   string email = null;

   // OEM flags can withhold the email and IMEI, which are then sent as null.
   if (managerBase.getOEMBoolean("register_send_email", true))
   {
    email = configManagerCommon.getEmailAccount();
   }

   string group = configManagerCommon.getGroup_tag();
   string imei = null;

   if (managerBase.getOEMBoolean("register_send_imei", true))
   {
    // The isGetIMEI hook can also withhold the IMEI.
    if (isGetIMEI())
    {
     imei = configManagerCommon.getImei();
    }
   }
   string profileName = getProfileName();
   string profileImage = configManagerCommon.getProfileImage();

   device.setVersion(version);
   device.setEmailAccount(email);
   device.setGroupTag(group);
   device.setImei(imei);
   device.setLabel(profileName);

   if (isForceUpdateLabel())
   {
    if (device.getProperties() == null)
    {
     device.setProperties(new HashMap());
    }

    device.getProperties().put("force_update_label", java.lang.Boolean.valueOf(true));
   }

   if (managerBase.getOEMBoolean("skip_update_label_on_register", false))
   {
    if (device.getProperties() == null) device.setProperties(new HashMap());
    device.getProperties().put("skip_update_label_on_register", java.lang.Boolean.valueOf(true));
   }

   List tags = configManagerCommon.getTags();
   device.setTags(tags);
   device.setProfileImage(profileImage);
   try
   {
    // oem_name is set on the device only when it is stored.
    string firstRegistrationToken = configManagerCommon.getString("oem_name", null);
    if (firstRegistrationToken != null) device.setOemName(firstRegistrationToken);
   }
   catch (Exception e)
   {
    log.error("", e);
   }

   // A stored device_type overrides the subclass value; an empty result leaves the device type
   // unset.
   string d_type = getDeviceType();
   try
   {
    d_type = configManagerCommon.getString("device_type", d_type);
    if (StringUtils.isNotEmpty(CharSequence.Cast(d_type)))
    {
     device.setDeviceType(d_type);
    }
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }
  catch (Exception e)
  {
   log.error("", e);
  }
 }

 /// <summary>
 /// Only forced registrations get these properties and can return a password; otherwise this
 /// returns null and leaves the properties alone.
 /// </summary>
 private string setForceExtraData(bool force, string pairingCode, Device device)
 {
  string keyVer2Password = null;

  if (force)
  {
   if (device.getProperties() == null)
   {
    device.setProperties(new HashMap());
   }

   device.getProperties().put("MODEL", getDeviceModel());

   {
    if (StringUtils.isNotBlank(CharSequence.Cast(pairingCode)))
    {
     device.getProperties().put("pairing_code", pairingCode);
    }
   }

   if (isAddKeyVerToRegisteration())
   {
    // The password length comes from keyver2len and defaults to 16.
    int keylen = configManagerCommon.getInt("keyver2len", 16);

    keyVer2Password = EncryptTools.generateRandomPassword(keylen);

    device.getProperties().put("keyver2", keyVer2Password);
   }

   setRabbitClusterName(device);

   // use_iot and the OEM auth_v2 flag are sent as booleans, both false by default.
   device.getProperties().put("iotcore", java.lang.Boolean.valueOf(configManagerCommon.getBoolean("use_iot", false)));
   device.getProperties().put("isV2Auth", java.lang.Boolean.valueOf(managerBase.getOEMBoolean("auth_v2", false)));
  }

  return keyVer2Password;
 }

 /// <summary>
 /// account_prefs_ver is always sent, as 0 when it was never stored.
 /// </summary>
 private void setAccountPrefsVersion(Device device)
 {
  if (device.getProperties() == null)
  {
   device.setProperties(new HashMap());
  }

  int account_prefs_ver = configManagerCommon.getInt("account_prefs_ver", 0);

  device.getProperties().put("account_prefs_ver", java.lang.Integer.valueOf(account_prefs_ver));
 }

 virtual protected internal string getDeviceModel()
 {
  return "";
 }

 /// <summary>
 /// True while keyver2 is on and keyver2done is not set; nothing in this class writes keyver2done.
 /// </summary>
 virtual public bool isAddKeyVerToRegisteration()
 {
  return configManagerCommon.getBoolean("keyver2", false) && !configManagerCommon.getBoolean("keyver2done", false);
 }

 /// <summary>
 /// A name reported by an earlier registration wins over managerBase's current one; when neither
 /// exists, no name is sent.
 /// </summary>
 virtual public void setRabbitClusterName(Device device)
 {
  try
  {
   string rname = configManagerCommon.getString("last_reported_rabbit_cluster_name", null);

   if (StringUtils.isNotEmpty(CharSequence.Cast(rname)))
   {
    device.setRabbitClusterName(rname);
   }
   else
   {
    string clusterName = managerBase.getRabbitClusterName();

    if (StringUtils.isNotEmpty(CharSequence.Cast(clusterName)))
    {
     device.setRabbitClusterName(clusterName);
    }
   }
  }
  catch (Exception e)
  {
   log.error("failed to update device rabbitClusterName!", e);
  }
 }

 /// <summary>
 /// Used to build the registration URL and to recognise registration URLs in SendStringToServer;
 /// handleResponseString checks the literal 'register1/?force=true', so overriding this does not
 /// change that check.
 /// </summary>
 virtual public string getRegistrationServiceName()
 {
  return "register1";
 }

 virtual protected internal void onPreSetLargeSyncAtributes()
 {
 }

 virtual protected internal bool isGetIMEI()
 {
  return true;
 }

 /// <summary>
 /// Uses the stored profile_name unless it is empty or the OEM flag force_use_oem_label is set.
 /// </summary>
 virtual public string getProfileName()
 {
  bool force_use_oem_label = managerBase.getOEMBoolean("force_use_oem_label", false);

  string profileName = configManagerCommon.getString("profile_name", "");

  if (StringUtils.isEmpty(CharSequence.Cast(profileName)) || force_use_oem_label)
  {
   profileName = getLabelFromOEM();
  }

  return profileName;
 }

 virtual public bool isForceUpdateLabel()
 {
  return false;
 }

 virtual public string getLabelFromOEM()
 {
  return "";
 }

 /// <summary>
 /// Explicit user credentials come first; otherwise, once configManagerCommon is set,
 /// 'id:authToken' is sent, so id 'd1' with token 't' encodes 'd1:t'. With an empty user and no
 /// config, no Authorization header is set.
 /// </summary>
 private void addAuthToken(HttpURLConnection conn, string user, string pwd)
 {
  if (StringUtils.isNotEmpty(CharSequence.Cast(user)))
  {
   byte[] byteArray = java.lang.String.instancehelper_getBytes(user + ":" + pwd, "UTF-8");
   string message = encodeBase64ToString(byteArray);

   conn.setRequestProperty("Authorization", "Basic " + message);
  }
  else if (configManagerCommon != null)
  {
   string authToken = managerBase.getAuthToken();
   byte[] byteArray = java.lang.String.instancehelper_getBytes(configManagerCommon.getID() + ":" + authToken, "UTF-8");
   string message = encodeBase64ToString(byteArray);

   conn.setRequestProperty("Authorization", "Basic " + message);
  }
 }

 /// <summary>
 /// Each header is set in its own try, so one failing setting does not block the others; the
 /// account header is sent even when empty.
 /// </summary>
 private void setAccountHeader(HttpURLConnection conn)
 {
  {
   try
   {
    string account = configManagerCommon.getString("group", "");
    conn.setRequestProperty("account", account);
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }

  {
   try
   {
    int versionCode = configManagerCommon.getVersionCodeInt();

    conn.setRequestProperty("agent-version", java.lang.String.valueOf(versionCode));
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }

  {
   try
   {
    string oem_name = configManagerCommon.getString("oem_name", "");

    if (StringUtils.isNotEmpty(CharSequence.Cast(oem_name)))
    {
     conn.setRequestProperty("oem", oem_name);
    }
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }

  {
   try
   {
    Set customHeaders = configManagerCommon.getStringSet("custom_headers", new HashSet());

    Iterator header = customHeaders.iterator();
    while (header.hasNext())
    {
     string customHeader = (string) header.next();
     try
     {
      // Entries have the form 'name=value'; an entry without '=', or with a second one such as
      // 'a=b=c', is skipped.
      string[] nameValue = java.lang.String.instancehelper_split(customHeader, "=");

      if (nameValue.Length == 2)
      {
       conn.setRequestProperty(nameValue[0], nameValue[1]);
      }
     }
     catch (Exception e2)
     {
      log.error("", e2);
     }
    }
   }
   catch (Exception e)
   {
    log.error("", e);
   }
  }
 }

 /// <summary>
 /// Reads the error stream for any status other than 200 and the input stream for 200; read or
 /// parse failures are swallowed, leaving response as last assigned and the metadata null.
 /// </summary>
 private string handleResponseString(HttpURLConnection conn, int responseCode, string requestUrl)
 {
  ResponseMetaData responseMetaData = null;
  string response = "";

  try
  {
   if (responseCode != 200)
   {
    response = IOUtils.toString(conn.getErrorStream());
   }
   else
   {
    response = IOUtils.toString(conn.getInputStream(), "UTF-8");
   }

   response = SecurityTools.sanitizeJSON(response);

   responseMetaData = (ResponseMetaData) JsonTools.get().StrToObj(response, ikvm.runtime.Util.getClassFromTypeHandle(typeof(ResponseMetaData).TypeHandle));
  }
  catch (Exception)
  {
  }

  // A 401 returns the body without checking for a FAILURE result; the bad-token notice is raised
  // only for forced registration URLs.
  if (responseCode == 401)
  {
   string unauthMessage = "Wrong Authentication Token";

   try
   {
    if (responseMetaData != null)
    {
     // When the server marks the error BAD_AUTH_TOKEN, its message replaces the default text.
     object error = responseMetaData.getData().get("error");

     if (StringUtils.equalsIgnoreCase(CharSequence.Cast(error), CharSequence.Cast("BAD_AUTH_TOKEN")))
     {
      unauthMessage = responseMetaData.getMessage();
     }
    }
   }
   catch (Exception)
   {
   }

   if (StringUtils.containsIgnoreCase(CharSequence.Cast(requestUrl), CharSequence.Cast("register1/?force=true")))
   {
    if (dontShowBadAuthTokenMessage())
    {
     log.@debug("not showing Missing Authentication Token message");
    }
    else
    {
     notifyBadAuthToken(unauthMessage);
    }
   }
   return response;
  }
  else if (responseMetaData != null)
  {
   string result = responseMetaData.getResult();

   // Any status, 200 included, with result FAILURE and a non-empty message throws
   // MDMNetworkException; a FAILURE without a message is returned as an ordinary body.
   if (StringUtils.equalsIgnoreCase(CharSequence.Cast(result), CharSequence.Cast("FAILURE")))
   {
    if (StringUtils.isNotEmpty(CharSequence.Cast(responseMetaData.getMessage())))
    {
     string msg = responseMetaData.getMessage();

     throw new MDMNetworkException(msg, responseMetaData);
    }
   }
  }

  return response;
 }

 virtual protected internal bool dontShowBadAuthTokenMessage()
 {
  return false;
 }

 /// <summary>
 /// With no network the op is queued and nothing is sent; otherwise a send failure is rethrown or
 /// queued, depending on throwOnError. type is the simple class name only for DeviceSystemInfo and
 /// InstalledAppsData, otherwise empty.
 /// </summary>
 virtual public void updateData(object @object, string path, bool throwOnError)
 {

  string data = "";

  // A null object is sent as an empty body.
  if (@object != null){data = JsonTools.get().ObjToString(@object);}

  string type = "";

  if (@object is DeviceSystemInfo || @object is InstalledAppsData){type = ikvm.runtime.Util.getClassFromObject(@object).getSimpleName();}

  if (!managerBase.networkAvailable())
  {
   log.warn("network not available, adding to pending ops");
   managerBase.getPendingOpsManager().addNetworkOp(path, data, type);
   return;
  }

  try
  {
   sendData(data, path);

  }
  catch (Exception e)
  {
   if (throwOnError)
   {
    throw e;
   }
   else
   {
    log.error("updateData failed, adding to pending ops", e);
    managerBase.getPendingOpsManager().addNetworkOp(path, data, type);
   }
  }
 }

 /// <summary>
 /// path is appended straight to the base URI, with no separator added.
 /// </summary>
 virtual public string sendData(string data, string path)
 {
  string urlstr = configManagerCommon.getBaseUri() + path;
  return SendStringToServer(data, urlstr);
 }

 /// <summary>
 /// Unlike the POST path, this sends no body, and any status other than 200 throws
 /// HttpResponseException without the body being read as a command. Auth is always id:authToken.
 /// </summary>
 virtual public string getStringFromServer(string urlString, string method)
 {
  serverAccessCounter++;
  log.@debug(" <<<--------<<<" + serverAccessCounter + ">>>--------->>>> reading from server: " + urlString + " <<<--------<<<" + serverAccessCounter + ">>>--------->>>>");

  if (!managerBase.checkIsUrlAllowed(urlString, "https://"))
  {
   throw new Exception("Not Allowed: " + urlString);
  }

  checkNetwork();

  HttpURLConnection conn = null;

  {
   try
   {
    URL url = new URL(urlString);

    conn = (HttpURLConnection) url.openConnection();

    addAuthToken(conn);

    conn.setRequestMethod(method);

    int connectionTimeout = configManagerCommon.getInt("connection_timeout", 2 * 60 * 1000);
    int readTimeout = configManagerCommon.getInt("read_timeout", 2 * 60 * 1000);

    conn.setConnectTimeout(connectionTimeout);
    conn.setReadTimeout(readTimeout);
    conn.setRequestProperty("Accept", "application/json");

    setAccountHeader(conn);

    int respCode = conn.getResponseCode();

    // Passes an empty request URL, so a 401 here never calls notifyBadAuthToken.
    string response = handleResponseString(conn, respCode);

    switch (respCode)
    {
     case HttpURLConnection.HTTP_OK:
      {
       try
       {
        onNetworkSuccess.notifyObservers();
       }
       catch (Exception e)
       {
        log.error("", e);
       }

       break;
      }
     default:
      throw new HttpResponseException(respCode, "Failed : HTTP error code : " + respCode);
    }

    if (StringUtils.isNotEmpty(CharSequence.Cast(response)) && java.lang.String.instancehelper_startsWith(response, "error:"))
    {
     string errorMessage = java.lang.String.instancehelper_replace(response, CharSequence.Cast("error: "), CharSequence.Cast(""));
     log.warn("got an error string from the server: " + errorMessage);
     throw new RestClientExceptionFromServer(errorMessage);
    }
    else
    {
     // What printJson returns is what gets logged, so subclasses decide how the response appears
     // in the log.
     string shownResponse = printJson(response, response);
     log.@debug(java.text.MessageFormat.format("response from server: {0} is: {1}", new object[] { urlString, shownResponse }));
     return response;
    }
   }
   catch (Exception e)
   {
    e.printStackTrace();

    log.error("", e);

    handleNetworkException(e);

    throw e;
   }
   finally
   {
    try
    {
     if (conn != null)
     {
      conn.disconnect();
     }
    }
    catch (Exception e)
    {
     log.error("", e);
    }
   }
  }
 }

 private void addAuthToken(HttpURLConnection conn)
 {
  addAuthToken(conn, "", "");
 }

 private string handleResponseString(HttpURLConnection conn, int responseCode)
 {
  return handleResponseString(conn, responseCode, "");
 }

 /// <summary>
 /// onNetworkError is not notified for NotConnectedException; failures inside the observers are
 /// logged, not rethrown.
 /// </summary>
 virtual public void handleNetworkException(Exception ex)
 {
  try
  {
   if (ex is NotConnectedException)
   {
    log.@debug("not connected network error: will not increase wait time...");
    return;
   }
   onNetworkError.notifyObservers();
  }
  catch (Exception e)
  {
   log.error("", e);
  }
 }

 virtual public void sendLocation(LocationCommon location)
 {
  sendLocation(location.getLatitude(), location.getLongitude());
 }

 /// <summary>
 /// Stores the JSON in pending_result_json before sending, so it outlasts a failed send; if
 /// serialisation fails, an empty string is stored and sent, which the one-argument sendResult
 /// treats as a failure.
 /// </summary>
 virtual public void sendResult(string type, string status, string message)
 {
  ResultData resultData = new ResultData(type, status, message, configManagerCommon.getID());

  string msgJson = "";

  try
  {
   msgJson = JsonTools.get().ObjToString(resultData);
  }
  catch (Exception e)
  {
   log.error("", e);
  }

  configManagerCommon.putString("pending_result_json", msgJson);

  sendResult(msgJson);
 }

 /// <summary>
 /// Unlike updateData, this sends at once whatever the network state and lets exceptions propagate;
 /// type is the path appended to the base URI.
 /// </summary>
 virtual public string updateDataGetRes(object @object, string type)
 {
  string data = "";

  if (@object != null){data = JsonTools.get().ObjToString(@object);}

  string urlstr = configManagerCommon.getBaseUri() + type;

  return SendStringToServer(data, urlstr);
 }

 /// <summary>
 /// Carries a parsed reply to doWhenManagersAreReady on the executor; the boolean result is dropped
 /// and exceptions are logged.
 /// </summary>
 internal class ManagersReadyTask : java.lang.Runnable
 {
  internal bool fromRegister;
  internal ResponseMetaData responseMetaData;
  internal RestClientBase outer;

  internal ManagersReadyTask(RestClientBase outer, bool fromRegister, ResponseMetaData rmd)
  {
   this.outer = outer;
   this.fromRegister = fromRegister;
   this.responseMetaData = rmd;
  }

  public virtual void run()
  {
   try
   {
    outer.doWhenManagersAreReady(fromRegister, responseMetaData);
   }
   catch (Exception e)
   {
    RestClientBase.log.error("", e);
   }
  }
 }

 /// <summary>
 /// Fires managerBase.onFullSyncTick unless the OEM flag do_full_sync is false; it defaults to
 /// true.
 /// </summary>
 internal class FullSyncTask : java.lang.Runnable
 {
  internal RestClientBase outer;

  internal FullSyncTask(RestClientBase outer)
  {
   this.outer = outer;
  }

  public virtual void run()
  {
   try
   {
    if (outer.managerBase.getOEMBoolean("do_full_sync", true))
    {
     outer.managerBase.onFullSyncTick.notifyObservers();
    }
   }
   catch (Exception e)
   {
    RestClientBase.log.error("", e);
   }
  }
 }

}

} //namespace com.evsazo.agent.commons
