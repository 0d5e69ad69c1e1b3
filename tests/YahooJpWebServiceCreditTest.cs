/*
 * Checks that the credit control's first child is a LinkLabel with the Yahoo! JAPAN text and that
 * a click marks the link visited.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using SlothLib.Control.Credit;
using Xunit;

namespace SlothLib.Tests
{
    public class YahooJpWebServiceCreditTest
    {
        [Fact]
        public void ClickingTheLinkMarksItVisited()
        {
            using (YahooJpWebServiceCredit credit = new YahooJpWebServiceCredit())
            {
                LinkLabel link = (LinkLabel)credit.Controls[0];
                Assert.Equal("Webサービス by Yahoo! JAPAN", link.Text);
                // OnLinkClicked is protected, so reflection raises the click without a mouse or a
                // shown form.
                MethodInfo onLinkClicked = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
                try
                {
                    onLinkClicked.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
                catch (TargetInvocationException e) when (e.InnerException is Win32Exception)
                {
                    // Under Mono, Process.Start with a URL throws here: no browser is opened.
                }
                // The flag must already be set even when opening the URL threw, because that
                // exception is swallowed above.
                Assert.True(link.LinkVisited);
            }
        }
    }
}
