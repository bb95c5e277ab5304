using System;
using Evsazo.Agent.BL.Network.IoT;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    public class IoTSignerTests
    {
        [Fact]
        public void SignedUrlForFixedTimeAndKeyMatchesSigV4()
        {
            var signer = new AWS4SignerForQueryParameterAuth
            {
                EndpointUri = new Uri("https://a1b2c3-ats.iot.eu-west-1.amazonaws.com/mqtt"),
                HttpMethod = "GET",
                Service = "iotdevicegateway",
                Region = "eu-west-1",
                RequestDateTimeUtc = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc)
            };

            string url = signer.ComputeSignedUrl(null, 299, "AKIAIOSFODNN7EXAMPLE", "wJalrXUtnFEMI/K7MDENG/bPxRfiCYEXAMPLEKEY", "tok/en+1=", false, "wss");

            // signature computed independently (openssl HMAC-SHA256 chain over the SigV4 canonical request)
            Assert.Equal("wss://a1b2c3-ats.iot.eu-west-1.amazonaws.com/mqtt?X-Amz-Algorithm=AWS4-HMAC-SHA256"
                + "&X-Amz-Credential=AKIAIOSFODNN7EXAMPLE%2F20240102%2Feu-west-1%2Fiotdevicegateway%2Faws4_request"
                + "&X-Amz-Date=20240102T030405Z&X-Amz-Expires=299&X-Amz-SignedHeaders=host"
                + "&X-Amz-Signature=275dcb1b921b17c961e053c8266be01fd0b747ac737aec52c36cf0be9f7d2dc2"
                + "&X-Amz-Security-Token=tok%2Fen%2B1%3D", url);
        }
    }
}
