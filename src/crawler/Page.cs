/*
 * Holds a crawled address: Page wraps a settable Uri, InternalPage and ExternalPage add nothing to
 * it, and ErrorPage also carries an Exception. The properties are plain field accessors without
 * checks.
 */
using System;

namespace crawler
{
    public class Page
    {
        private Uri uri;
        public Uri Uri
        {
            get
            {
                return this.uri;
            }
            set
            {
                this.uri = value;
            }
        }
    }

    public class InternalPage : Page
    {
    }

    public class ExternalPage : Page
    {
    }

    public class ErrorPage : Page
    {
        private Exception exception;
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
            set
            {
                this.exception = value;
            }
        }
    }
}
