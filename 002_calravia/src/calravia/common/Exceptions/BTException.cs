using System;

namespace calravia.common.Exceptions
{
    /// <summary>
    /// An error whose message is meant for the user.
    /// </summary>
    public class BTException : Exception
    {
    }
}
