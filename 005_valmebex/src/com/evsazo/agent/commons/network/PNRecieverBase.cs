/*
 * Receives push notifications from a RabbitMQ broker on a background thread and passes each
 * message body to the manager. init stores the ManagerBase and schedules initAsync on its thread
 * executor. initAsync holds initAsyncLockObj, builds the ConnectionFactory with initFactory, and
 * connects. It then loops: it idles while suspended or offline, reconnects with exponential
 * backoff while the connection is closed, and otherwise blocks on the consumer, acks each delivery
 * and dispatches it through handleMsg to a MessageRunname task that calls onMessage. The
 * connection, channel and consumer fields are shared by that loop, createConnection,
 * createChannelAndConsumer and stop.
 */
using System;
using System.Text;
using com.rabbitmq.client;
using com.evsazo.agent.commons;
using com.evsazo.agent.commons.tools;
using ikvm.@internal;
using java.security;
using java.security.cert;
using java.util;
using javax.net.ssl;
using org.apache.commons.lang3;
using org.slf4j;

namespace com.evsazo.agent.commons.network
{
	/// <summary>
	/// Each connection it opens registers this object as a shutdown listener, so shutdownCompleted
	/// sees every shutdown of the current connection.
	/// </summary>
	public abstract class PNRecieverBase : java.lang.Object, ShutdownListener, EventListener
	{
		protected internal ManagerBase managerBase;
		private Connection connection;
		private Channel channel;
		private ConnectionFactory factory;
		private QueueingConsumer consumer;
		/// <summary>
		/// Backoff values in milliseconds: _interval is multiplied by retry_exponent after each
		/// failed reconnect wait and capped at max_inerval. The constructor sets them first, and
		/// initAsync replaces them from config.
		/// </summary>
		private long min_inerval;
		private long _interval;
		private long max_inerval;
		private int retry_exponent;
		public bool isVeryVerbose;
		internal static Logger log;
		/// <summary>
		/// Set by suspendConsumer and cleared by resumeConsumer; while it is true the receive loop
		/// sleeps instead of consuming or reconnecting.
		/// </summary>
		private bool isSuspended;
		private string rabbitClusterName;
		/// <summary>
		/// When true, each delivery is checked with checkIsCurrentUser before it is acked.
		/// </summary>
		public bool checkIfInactiveUser;

		/// <summary>
		/// Makes callers of initAsync take turns. Since the receive loop only ends when an
		/// exception escapes it, a second init blocks until the first loop has ended.
		/// </summary>
		public object initAsyncLockObj { get; private set; }

		public virtual void setClientProperties(Map clientProperties)
		{
			// initFactory calls this with the factory's client properties, so the identifying data
			// goes to the broker with each new connection.
			clientProperties.put("identification_data", getClientIdentifyingData());
		}

		private bool checkSuspended()
		{
			return isSuspended;
		}

		private void initAsync()
		{
			lock (initAsyncLockObj)
			{
				_initAsync();
			}
		}

		private void _initAsync()
		{
			try
			{
				// The config can only switch verbose logging on here, never off, so a true value
				// set earlier by a caller is kept.
				if (managerBase.configManagerCommon.getBoolean("rabbit_very_verbose", false))
				{
					isVeryVerbose = true;
				}
				if (isVeryVerbose)
				{
					log.debug("_initAsync");
				}
				// The factory must exist before createConnection. The first connection attempt is
				// skipped while suspended or offline and left to the loop's reconnect branch.
				initFactory();
				if (!checkSuspended() && isNetworkAvailable())
				{
					createConnection();
				}
				// These are read after the first connect attempt. If that attempt hit the day-long
				// connect-failure case, max_inerval is reset here, but the day-long _interval
				// still applies to the first wait.
				min_inerval = managerBase.configManagerCommon.getInt("push_notification_min_retry_interval", 2000);
				retry_exponent = managerBase.configManagerCommon.getInt("push_notification_exponent", 2);
				max_inerval = managerBase.configManagerCommon.getInt("push_notification_max_retry_interval", 60000);
				log.debug("starting mq loop");
				// Ends only when an exception escapes to the outer catch, for example from one of
				// the sleeps; the error is then logged and the loop is not restarted.
				while (true)
				{
					// Polls every 3000 ms until the receiver is not suspended and the network is
					// reported available.
					while (true)
					{
						if (isVeryVerbose)
						{
							log.debug("loop start");
						}
						if (!checkSuspended() && isNetworkAvailable())
						{
							break;
						}
						if (isVeryVerbose)
						{
							log.debug("checkSuspended() || !isNetworkAvailable()");
						}
						java.lang.Thread.sleep(3000L);
					}
					if (isConnectionOpen())
					{
						if (isVeryVerbose)
						{
							log.debug("isConnectionOpen: true");
						}
						try
						{
							// A null consumer means it was lost through cancellation or shutdown.
							// The old channel is aborted, and a new channel and consumer are made
							// on the still-open connection.
							if (consumer == null)
							{
								try
								{
									if (channel != null)
									{
										channel.abort();
									}
								}
								catch (Exception ex)
								{
									log.error(string.Empty, ex);
								}
								createChannelAndConsumer();
							}
							// Any pass over an open connection resets the backoff, so the next
							// outage starts again from min_inerval.
							_interval = min_inerval;
							// Blocks until a delivery arrives. A cancelled consumer or a closed
							// channel surfaces here as an exception, which is handled below.
							QueueingConsumer.Delivery delivery = consumer.nextDelivery();
							if (checkIfInactiveUser)
							{
								try
								{
									// For a user who is not current, the message is nacked with
									// requeue true, so the broker keeps it. The consumer is
									// suspended, and stop closes the channel and connection.
									// continue returns to the wait loop, which idles until
									// resumeConsumer. If the check throws, the message is acked
									// and handled as usual.
									if (!checkIsCurrentUser())
									{
										log.debug("Not current user; sending Nack & suspending consumer!");
										channel.basicNack(delivery.getEnvelope().getDeliveryTag(), false, true);
										suspendConsumer();
										continue;
									}
								}
								catch (Exception ex)
								{
									log.error(string.Empty, ex);
								}
							}
							// The ack is sent before handling, and handling runs on the executor,
							// so a message is not redelivered if its handler later fails.
							channel.basicAck(delivery.getEnvelope().getDeliveryTag(), false);
							// The body bytes are decoded as the Java String(byte[]) constructor
							// does, using the default charset.
							string message = java.lang.String.newhelper(delivery.getBody());
							log.info("Received " + message);
							handleMsg(message);
						}
						catch (Exception ex)
						{
							// Only cancellation and shutdown drop the consumer, so the next pass
							// rebuilds it. Other errors keep the consumer and retry after a 100 ms
							// pause.
							if (ex is ConsumerCancelledException || ex is ShutdownSignalException)
							{
								consumer = null;
							}
							if (ex is ShutdownSignalException)
							{
								log.debug(java.lang.Throwable.instancehelper_getMessage(ex));
							}
							else
							{
								log.error(string.Empty, ex);
							}
							java.lang.Thread.sleep(100L);
						}
					}
					else
					{
						// Backoff trace with the defaults (min 2000, exponent 2, max 60000): the
						// waits are 2000, 4000, 8000, 16000 and 32000 ms, then 60000 ms each time
						// until a connection opens.
						consumer = null;
						log.debug(java.lang.String.format(Locale.US, "Connection is not open, waiting %d seconds", new object[] { java.lang.Long.valueOf(_interval) }));
						java.lang.Thread.sleep(_interval);
						_interval *= retry_exponent;
						if (_interval > max_inerval)
						{
							_interval = max_inerval;
						}
						createConnection();
					}
				}
			}
			catch (Exception ex)
			{
				log.error(string.Empty, ex);
			}
		}

		/// <summary>
		/// Tears down any existing channel and connection, opens a new connection from factory,
		/// records the broker's cluster name and builds the channel and consumer. Failures are
		/// logged, not thrown, so callers learn the result only through isConnectionOpen.
		/// </summary>
		private void createConnection()
		{
			try
			{
				if (this.channel != null)
				{
					// Closing an already closed channel raises AlreadyClosedException, which is
					// expected here and is not logged.
					this.channel.close();
					this.channel.abort();
				}
			}
			catch (Exception ex)
			{
				if (!(ex is AlreadyClosedException))
				{
					log.error(string.Empty, ex);
				}
			}
			try
			{
				if (this.connection != null)
				{
					try
					{
						this.connection.abort();
					}
					catch (Exception ex)
					{
						log.error(string.Empty, ex);
					}
					try
					{
						if (this.connection.isOpen())
						{
							this.connection.close();
						}
					}
					catch (java.io.IOException ex)
					{
						log.error(string.Empty, ex);
					}
					// The listener is removed from the old connection, so its later shutdown
					// events stop reaching shutdownCompleted.
					this.connection.removeShutdownListener(this);
				}
			}
			catch (Exception ex)
			{
				log.error(string.Empty, ex);
			}
			try
			{
				this.connection = this.factory.newConnection();
				this.connection.addShutdownListener(this);
				try
				{
					// If the server properties lack the key, ToString on the null value throws.
					// That is only logged, and onClusterNameFound is skipped.
					LongString longString = (LongString)this.connection.getServerProperties().get("cluster_name");
					this.rabbitClusterName = longString.ToString();
					log.debug("clusterName = " + this.rabbitClusterName);
					this.onClusterNameFound(this.rabbitClusterName);
				}
				catch (Exception ex)
				{
					log.error(string.Empty, ex);
				}
				this.createChannelAndConsumer();
			}
			catch (SSLException ex)
			{
				log.error(string.Empty, ex);
			}
			catch (java.net.ConnectException ex)
			{
				bool networkAvailable = this.isNetworkAvailable();
				string message = ex.getMessage();
				log.warn("connection failed network available: " + java.lang.Boolean.toString(networkAvailable) + " , will try again later: " + message);
				// A connect failure whose message names one specific local address on port 443
				// sets both the current wait and its cap to 86400000 ms, one day.
				if (StringUtils.containsIgnoreCase(message, "127.0.1.1 (port 443)"))
				{
					_interval = 86400000L;
					max_inerval = 86400000L;
				}
			}
			catch (Exception ex)
			{
				log.error(string.Empty, ex);
			}
		}

		private bool isConnectionOpen()
		{
			return this.connection != null && this.connection.isOpen();
		}

		protected internal abstract bool isNetworkAvailable();

		/// <summary>
		/// Called for each delivery, but only when checkIfInactiveUser is set. false requeues the
		/// message and suspends the consumer.
		/// </summary>
		protected internal abstract bool checkIsCurrentUser();

		protected internal abstract void onClusterNameFound(string str);

		/// <summary>
		/// A non-empty result replaces the configured host in initFactory.
		/// </summary>
		protected internal abstract string getTempMQ();

		/// <summary>
		/// initFactory compares this: above 21 selects a newer partner host, and above 24 turns on
		/// hostname verification.
		/// </summary>
		protected internal abstract int getBuildVersion();

		protected internal abstract string getClientIdentifyingData();

		/// <summary>
		/// Declares a durable, non-exclusive, non-auto-delete queue named by the configured ID,
		/// then starts a manual-ack consumer on it.
		/// </summary>
		private void createChannelAndConsumer()
		{
			try
			{
				this.channel = connection.createChannel();
				string iD = managerBase.configManagerCommon.getID();
				try
				{
					this.channel.queueDeclare(iD, true, false, false, null);
				}
				catch (Exception ex)
				{
					log.error(string.Empty, ex);
					this.channel = connection.createChannel();
					GetResponse getResponse;
					while ((getResponse = this.channel.basicGet(iD, true)) != null)
					{
						byte[] body = getResponse.getBody();
						string message = java.lang.String.newhelper(body);
						handleMsg(message);
					}
					this.channel.queueDelete(iD);
					this.channel.queueDeclare(iD, true, false, false, null);
				}
				// QueueingConsumer buffers deliveries for nextDelivery in the receive loop.
				// autoAck false matches the explicit ack and nack there.
				consumer = new QueueingConsumer(this.channel);
				this.channel.basicConsume(iD, false, this.consumer);
			}
			catch (java.io.IOException ex)
			{
				log.error(string.Empty, ex);
			}
		}

		public virtual void suspendConsumer()
		{
			log.debug("suspending consumer");
			// The flag is set before stop, so when the closed connection ends nextDelivery, the
			// loop idles in its wait instead of reconnecting.
			this.isSuspended = true;
			stop();
		}

		/// <summary>
		/// Configures a fresh ConnectionFactory: host, credentials, timeouts, port and TLS. It
		/// throws IOException if managerBase rejects the host. When called from _initAsync, that
		/// exception ends the loop before it starts.
		/// </summary>
		public virtual void initFactory()
		{
			this.factory = new ConnectionFactory();
			string tempMQ = getTempMQ();
			log.debug("tempMQ: " + tempMQ);
			// Host precedence: a non-empty getTempMQ value, then the configured host, then a
			// default picked from the base URI or the debug_build flag.
			string host = managerBase.configManagerCommon.getString("push_notification_host", "");
			if (StringUtils.isNotEmpty(tempMQ))
			{
				host = tempMQ;
			}
			string baseUri = managerBase.configManagerCommon.getBaseUri();
			if (StringUtils.isEmpty(host))
			{
				if (StringUtils.containsIgnoreCase(baseUri, "sandbox") || StringUtils.containsIgnoreCase(baseUri, "staging.example"))
				{
					host = "mq-sandbox.staging.example";
				}
				else if (baseUri.Contains("latam.pushsvc.example") || baseUri.Contains("cpe2016.pushsvc.example") || baseUri.Contains("cpe2017.pushsvc.example") || baseUri.Contains("latma"))
				{
					host = "mq-cl-usw.pushsvc.example";
				}
				else if (managerBase.configManagerCommon.getBoolean("debug_build", false))
				{
					host = "mq-sandbox.staging.example";
				}
				else
				{
					host = "mq22.pushsvc.example";
				}
			}
			log.debug("mq host: " + host);
			// Older host names are mapped to newer ones; one mapping applies only when the build
			// version is above 21.
			if (StringUtils.equalsIgnoreCase(host, "mq20.pushsvc.example"))
			{
				host = "mq22.pushsvc.example";
			}
			if (StringUtils.equalsIgnoreCase(host, "partner-a-mq.pushsvc.example") && getBuildVersion() > 21)
			{
				host = "partner-a-mq22.pushsvc.example";
			}
			if (StringUtils.equalsIgnoreCase(host, "partner-b-mq.pushsvc.example"))
			{
				host = "partner-b-mq22.pushsvc.example";
			}
			if (!managerBase.checkIsUrlAllowed(host, string.Empty))
			{
				throw new java.io.IOException("Not Allowed: " + host);
			}
			this.factory.setHost(host);
			this.factory.setUsername(managerBase.configManagerCommon.getString("push_notification_user", "mquser"));
			this.factory.setPassword(managerBase.configManagerCommon.getString("push_notification_pwd", ""));
			setClientProperties(this.factory.getClientProperties());
			// Library auto-recovery is off; reconnecting is done by the receive loop in
			// _initAsync.
			this.factory.setAutomaticRecoveryEnabled(false);
			this.factory.setConnectionTimeout(managerBase.configManagerCommon.getInt("push_notification_connection_timeout", 60000));
			this.factory.setHandshakeTimeout(managerBase.configManagerCommon.getInt("push_notification_handshake_timeout", 10000));
			this.factory.setRequestedHeartbeat(managerBase.configManagerCommon.getInt("push_notification_requestedheartbeat", 60));
			this.factory.setTopologyRecoveryEnabled(true);
			// -1 means unset: the port becomes 443 when use_ssl_push is true (its default), else
			// the AMQP default port.
			int port = managerBase.configManagerCommon.getInt("push_notification_port", -1);
			if (port == -1)
			{
				if (managerBase.configManagerCommon.getBoolean("use_ssl_push", true))
				{
					port = 443;
				}
				else
				{
					port = ConnectionFactory.DEFAULT_AMQP_PORT;
				}
			}
			// TLS is configured only for port 443; any other port connects without it.
			if (port == 443)
			{
				// Hosts containing "22." or ending in the staging domain use the JVM default
				// SSLContext.
				if (StringUtils.containsIgnoreCase(host, "22.") || StringUtils.endsWithIgnoreCase(host, "staging.example"))
				{
					SSLContext sslContext = SSLContext.getDefault();
					this.factory.useSslProtocol(sslContext);
					int buildVersion = getBuildVersion();
					if (buildVersion > 24)
					{
						this.factory.enableHostnameVerification();
					}
				}
				else
				{
					// Otherwise one embedded certificate, chosen by host, becomes the only entry
					// in a new in-memory KeyStore. The handshake then validates the server only
					// against that certificate.
					string defaultCertificate = "-----BEGIN CERTIFICATE-----\nMIIFJjCCBA6gAwIBAgIIeNKi6yt0bwMwDQYJKoZIhvcNAQELBQAwgbQxCzAJBgNV\nBAYTAlVTMRAwDgYDVQQIEwdBcml6b25hMRMwEQYDVQQHEwpTY290dHNkYWxlMRow\nGAYDVQQKExFHb0RhZGR5LmNvbSwgSW5jLjEtMCsGA1UECxMkaHR0cDovL2NlcnRz\nLmdvZGFkZHkuY29tL3JlcG9zaXRvcnkvMTMwMQYDVQQDEypHbyBEYWRkeSBTZWN1\ncmUgQ2VydGlmaWNhdGUgQXV0aG9yaXR5IC0gRzIwHhcNMTcwMjAzMTEzNDAxWhcN\nMjAwMzA0MDczNTA1WjA5MSEwHwYDVQQLExhEb21haW4gQ29udHJvbCBWYWxpZGF0\nZWQxFDASBgNVBAMMCyouZ2xidGguY29tMIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8A\nMIIBCgKCAQEAw1ovGBPxnja21HwV+Q3yODAEKUFf2QTu6w+B/tCAQT2ck3cGc5Qp\ngcCJQX8b3eCRlFlz6Ti9QAysuDjD5/Pttgpe1zfAKpZGMI0B4q5jAVgT9SxiAKpJ\nXkVSbX1ChBgCLG/5NEAKKpfly+p1Kd93FoY7OKouSGez3tlmZn43DOl7zqxUKTwH\nhnEhCfYaJjGJmEMiOtziJS2ehcWxMZbdsnyHjpgau8bYVBqeINThKGGzpX14K0+6\npT3lg6BMHo4JpAWz+tHylQTORv6hjwsc0xlbTULgIWD2WqjwHhc5paxgYzscntWk\nVU7M7gaKrtiUKKrA4ayZP+bjiroMelriFwIDAQABo4IBtDCCAbAwDAYDVR0TAQH/\nBAIwADAdBgNVHSUEFjAUBggrBgEFBQcDAQYIKwYBBQUHAwIwDgYDVR0PAQH/BAQD\nAgWgMDcGA1UdHwQwMC4wLKAqoCiGJmh0dHA6Ly9jcmwuZ29kYWRkeS5jb20vZ2Rp\nZzJzMS00MDEuY3JsMF0GA1UdIARWMFQwSAYLYIZIAYb9bQEHFwEwOTA3BggrBgEF\nBQcCARYraHR0cDovL2NlcnRpZmljYXRlcy5nb2RhZGR5LmNvbS9yZXBvc2l0b3J5\nLzAIBgZngQwBAgEwdgYIKwYBBQUHAQEEajBoMCQGCCsGAQUFBzABhhhodHRwOi8v\nb2NzcC5nb2RhZGR5LmNvbS8wQAYIKwYBBQUHMAKGNGh0dHA6Ly9jZXJ0aWZpY2F0\nZXMuZ29kYWRkeS5jb20vcmVwb3NpdG9yeS9nZGlnMi5jcnQwHwYDVR0jBBgwFoAU\nQMK9J47MNIMwojPX+2yz8LQsgM4wIQYDVR0RBBowGIILKi5nbGJ0aC5jb22CCWds\nYnRoLmNvbTAdBgNVHQ4EFgQUtpoSHUS/0W/KjYY3WKdAnc5T2fIwDQYJKoZIhvcN\nAQELBQADggEBAI9rfQf9iK9i9cdBT1hTpaWtCJVJS8LxhU3kmizyBF4MfbYGe2oM\nK4+6uajKB9HFcZqetE4rlLO/xynHQ5eqwUCWRMIt6aLYWEnyJwuPVtsj4wlv6sJH\n+sgyMWGb4uye8WMjeuKzjc5Wg0nWNx5wwpmTNt9ry8wCOBB4XWZCKSjkKElMmUcY\nFDxwN1V/voHwaePgvIj8FkJZqb3c/JuoXUDkgzS/bbq/S1jwaJOxSOipRWFYfKsf\nWNl01AWOEBZCctyspaguttKfMtpwXuLy424F/6HhvQmugHjMKMX7TaLqf39vVmhf\niUNf8QdjxTcZSHVeYHrFMYq5tnknfIK9JJk=\n-----END CERTIFICATE-----\n";
					string stagingCertificate = "-----BEGIN CERTIFICATE-----\nMIIGijCCBXKgAwIBAgIJAK5+Z8C41EW7MA0GCSqGSIb3DQEBCwUAMIG0MQswCQYD\nVQQGEwJVUzEQMA4GA1UECBMHQXJpem9uYTETMBEGA1UEBxMKU2NvdHRzZGFsZTEa\nMBgGA1UEChMRR29EYWRkeS5jb20sIEluYy4xLTArBgNVBAsTJGh0dHA6Ly9jZXJ0\ncy5nb2RhZGR5LmNvbS9yZXBvc2l0b3J5LzEzMDEGA1UEAxMqR28gRGFkZHkgU2Vj\ndXJlIENlcnRpZmljYXRlIEF1dGhvcml0eSAtIEcyMB4XDTIxMTExNTExNTQ1N1oX\nDTIyMTIxNzExNTQ1N1owFzEVMBMGA1UEAwwMKi5kZXZyZHguY29tMIIBIjANBgkq\nhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAtriuUrn/3c5yvmuaI6uq6x9B1W2ktrhB\nLw0O0GP93shbeVqEFPzeMEkwjODPwsyQPCJcwijMQjztFFDk5mWv9QJUj/rP88pz\nUhvYz/TKyYhV3RTY29YolW2xR2YeIoKJBFLe26Umlf5ewyt3wkuXVmYpqrkPJcBZ\nxuHvuIEOBZFltKPC9eg6c8D40MK1ifL9b9Mmelox14j8jEkAar8ZosdCwEdtMVPR\nkabHqooMVLrgOKbP/m/7k1s3JoXvrl8ecJLvlK0FuUVIbIKsuZNQioebMTZsekEH\n16EsznnuFwlIa27RuA870RCljROpPVzJLo+4sbHnVgSXXKxIN4RrvwIDAQABo4ID\nOTCCAzUwDAYDVR0TAQH/BAIwADAdBgNVHSUEFjAUBggrBgEFBQcDAQYIKwYBBQUH\nAwIwDgYDVR0PAQH/BAQDAgWgMDgGA1UdHwQxMC8wLaAroCmGJ2h0dHA6Ly9jcmwu\nZ29kYWRkeS5jb20vZ2RpZzJzMS0zNDYxLmNybDBdBgNVHSAEVjBUMEgGC2CGSAGG\n/W0BBxcBMDkwNwYIKwYBBQUHAgEWK2h0dHA6Ly9jZXJ0aWZpY2F0ZXMuZ29kYWRk\neS5jb20vcmVwb3NpdG9yeS8wCAYGZ4EMAQIBMHYGCCsGAQUFBwEBBGowaDAkBggr\nBgEFBQcwAYYYaHR0cDovL29jc3AuZ29kYWRkeS5jb20vMEAGCCsGAQUFBzAChjRo\ndHRwOi8vY2VydGlmaWNhdGVzLmdvZGFkZHkuY29tL3JlcG9zaXRvcnkvZ2RpZzIu\nY3J0MB8GA1UdIwQYMBaAFEDCvSeOzDSDMKIz1/tss/C0LIDOMCMGA1UdEQQcMBqC\nDCouZGV2cmR4LmNvbYIKZGV2cmR4LmNvbTAdBgNVHQ4EFgQUSqMjlwoS5qoFzrTa\n6yXOKwP6rnwwggF+BgorBgEEAdZ5AgQCBIIBbgSCAWoBaAB2ACl5vvCeOTkh8FZz\nn2Old+W+V32cYAr4+U1dJlwlXceEAAABfSNzYbMAAAQDAEcwRQIgUeM5eaPkl8Qz\nO4l8zgbMrLNk1kH0q9xKOmUKPMd3oUwCIQD3dr2WWY7SarthwBoJOgwWhBsj3ftk\nskI4i0O2AzKQmQB2AN+lXqtogk8fbK3uuF9OPlrqzaISpGpejjsSwCBEXCpzAAAB\nfSNzYloAAAQDAEcwRQIgO4bGR+webLI4vZgUYz1E9KG2JjbGuw/93B6RXl3jy/kC\nIQDxsFpQAntW8PpYZgs3HfMD1JFzkGZOfSrQjBPGwyc/vgB2AEHIyrHfIkZKEMah\nOglCh15OMYsbA+vrS8do8JBilgb2AAABfSNzY+UAAAQDAEcwRQIgaDb+kL1ex2k7\nJTbDPTfRxUb/Qud6at5JdyxP4r8HZBoCIQCqDVC2AB+M9dtNFGNQle8zRJfKkjrw\njTTFGcljknWDfDANBgkqhkiG9w0BAQsFAAOCAQEAIVqf+NEQ54u/abYJJoZw36ja\nE0TH7XXohhJTHrUoCLYmOT1jDJutOb3I3qdkrBvZIFzCuxd3S720ukKlEbzscqgR\n737ZkBZ5bynIoEX1sP70hX2yPdHP5bVde7Z2P+e81ISGYNI9Rih8W91795cHYP/w\n2MoyXKXbdFxFL2MEjB3lK+h7Ep5LnCOj5V5GS0Rf6yMgyBjU2I+Kwu8O0BB46u5/\njMu0BYgknagbM3JwYhZ5yZvYHC5mO9ADEiAj1UF7twxcW6vz3t+xDGeHNlwxziLU\nsfP9Srsv2xAHrK7Bh5gGaizWH3st3XhL5XOY7bJPW59cQd9lXTGLl42w6bY95A==\n-----END CERTIFICATE-----\n";
					string certificate = defaultCertificate;
					if (StringUtils.containsIgnoreCase(this.factory.getHost(), "staging.example"))
					{
						certificate = stagingCertificate;
					}
					java.io.ByteArrayInputStream inStream = new java.io.ByteArrayInputStream(Encoding.UTF8.GetBytes(certificate));
					CertificateFactory certificateFactory = CertificateFactory.getInstance("X.509");
					X509Certificate x509Certificate = (X509Certificate)certificateFactory.generateCertificate(inStream);
					TrustManagerFactory trustManagerFactory = TrustManagerFactory.getInstance(TrustManagerFactory.getDefaultAlgorithm());
					KeyStore keyStore = KeyStore.getInstance(KeyStore.getDefaultType());
					// Loading with a null parameter creates an empty store rather than reading
					// one.
					keyStore.load((KeyStore.LoadStoreParameter)null);
					keyStore.setCertificateEntry("caCert", x509Certificate);
					trustManagerFactory.init(keyStore);
					// Takes the first X509TrustManager the factory returns; it stays null if there
					// is none.
					X509TrustManager x509TrustManager = null;
					TrustManager[] trustManagers = trustManagerFactory.getTrustManagers();
					int count = trustManagers.Length;
					int i = 0;
					while (i < count)
					{
						TrustManager trustManager = trustManagers[i];
						X509TrustManager candidate;
						if ((candidate = (trustManager as X509TrustManager)) != null)
						{
							x509TrustManager = candidate;
							break;
						}
						i++;
					}
					this.factory.useSslProtocol("TLS", (TrustManager)x509TrustManager);
				}
			}
			this.factory.setPort(port);
		}

		/// <summary>
		/// Handling runs on the executor, so the receive loop goes back to nextDelivery without
		/// waiting. Message order then depends on that executor.
		/// </summary>
		private void handleMsg(string message)
		{
			managerBase.threadExecutor.execute(new PNRecieverBase.MessageRunname(this, "pn message handler", message));
		}

		/// <summary>
		/// These defaults hold until initAsync reads the config; _interval starts equal to
		/// min_inerval.
		/// </summary>
		public PNRecieverBase()
		{
			this.initAsyncLockObj = new object();
			this.min_inerval = 2000L;
			this._interval = this.min_inerval;
			this.max_inerval = 30000L;
			this.retry_exponent = 2;
			this.isVeryVerbose = false;
			this.checkIfInactiveUser = false;
		}

		/// <summary>
		/// Closes the channel, then the connection, and swallows every exception, including those
		/// from null fields. It leaves isSuspended unchanged, so unless suspendConsumer called it,
		/// the loop reconnects afterwards.
		/// </summary>
		public virtual void stop()
		{
			try
			{
				this.channel.close();
			}
			catch (Exception)
			{
			}
			try
			{
				this.connection.close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Only clears the flag. The loop notices within its 3000 ms poll and reconnects through
		/// the backoff branch, after first waiting the current _interval.
		/// </summary>
		public virtual void resumeConsumer()
		{
			log.debug("resuming consumer");
			this.isSuspended = false;
		}

		public virtual string getRabbitClusterName()
		{
			return this.rabbitClusterName;
		}

		public virtual void init(ManagerBase managerBase)
		{
			this.managerBase = managerBase;
			managerBase.threadExecutor.execute(new PNRecieverBase.InitAsyncRunnable(this, "pn initAsync"));
		}

		public virtual void shutdownCompleted(ShutdownSignalException sse)
		{
			// A normal close, recognized by its message text, is logged at debug; any other
			// shutdown, or a null signal, is logged as an error.
			if (sse != null && StringUtils.containsIgnoreCase(sse.getMessage(), "clean connection shutdown"))
			{
				log.debug(sse.getMessage());
				return;
			}
			log.error(string.Empty, sse);
		}

		/// <summary>
		/// Runs on an executor thread through MessageRunname. Exceptions from managerBase are
		/// logged here rather than leaving the task.
		/// </summary>
		public virtual void onMessage(string message)
		{
			try
			{
				managerBase.onGCMMessage(message);
			}
			catch (Exception ex)
			{
				log.error(string.Empty, ex);
			}
		}

		/// <summary>
		/// Rebuilds the factory, then suspends (closing the channel and connection) and at once
		/// resumes. The loop's next createConnection then uses the new factory.
		/// </summary>
		public virtual void reinitFactory()
		{
			initFactory();
			suspendConsumer();
			resumeConsumer();
		}

		static PNRecieverBase()
		{
			log = LoggerFactory.getLogger(ClassLiteral<PNRecieverBase>.Value);
		}

		/// <summary>
		/// Executor task whose run enters initAsync and holds its lock for the life of the receive
		/// loop.
		/// </summary>
		internal class InitAsyncRunnable : NamedRunnable
		{
			internal PNRecieverBase outer;

			internal InitAsyncRunnable(PNRecieverBase outer, string name) : base(name)
			{
				this.outer = outer;
			}

			public override void run()
			{
				outer.initAsync();
			}
		}

		/// <summary>
		/// Executor task that carries one message body to onMessage; the second constructor passes
		/// no name to NamedRunnable.
		/// </summary>
		internal class MessageRunname : NamedRunnable
		{
			internal string message;

			internal PNRecieverBase outer;

			public MessageRunname(PNRecieverBase outer, string name, string message) : base(name)
			{
				this.outer = outer;
				this.message = message;
			}

			public MessageRunname(PNRecieverBase outer, string message)
			{
				this.outer = outer;
				this.message = message;
			}

			public override void run()
			{
				try
				{
					outer.onMessage(message);
				}
				catch (Exception ex)
				{
					PNRecieverBase.log.error(string.Empty, ex);
				}
			}
		}
	}
}
