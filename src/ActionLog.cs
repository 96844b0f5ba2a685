/*
 * Plain data record pairing an action name and message with a timestamp.
 */
using System;

public class ActionLog
{
    public string action { get; set; }
    public string message { get; set; }
    public DateTime datetime { get; set; }
}
