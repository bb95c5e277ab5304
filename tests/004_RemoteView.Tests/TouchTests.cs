using System.Threading;
using Evsazo.Agent.BL.Services;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    public class TouchTests
    {
        [Fact]
        public void TouchFromTheViewerIsReplayedOnItsOwnThread()
        {
            var touchLog = new MemoryAppender();
            ((Hierarchy)LogManager.GetRepository(typeof(TouchHandler).Assembly)).Configured = true;
            var logger = (Logger)LogManager.GetLogger(typeof(TouchHandler)).Logger;
            logger.Level = Level.All;
            logger.AddAppender(touchLog);
            try
            {
                // "action|x|y|width|height" as the service hands it on; the input thread first moves to the active
                // desktop (on a host without desktops it stays where it is), then replays the touch
                RemoteViewManagerWindows.Instance.handleTouchMessage("2|10|20|100|100");

                // Mono has no SetCursorPos: TouchHandler logs the failure, which shows the thread reached it
                for (int i = 0; i < 50 && touchLog.GetEvents().Length == 0; i++) Thread.Sleep(100);
                Assert.Contains(touchLog.GetEvents(), e => e.RenderedMessage.Contains("touch 2 at"));
            }
            finally
            {
                logger.RemoveAppender(touchLog);
            }
        }
    }
}
