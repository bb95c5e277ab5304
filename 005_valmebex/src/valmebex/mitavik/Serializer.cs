/*
 * Adds nothing to JsonSerializer beyond a public parameterless constructor.
 */
namespace valmebex
{
    namespace mitavik
    {
        public class Serializer : JsonSerializer
        {
            public Serializer()
            {
            }
        }
    }
}
