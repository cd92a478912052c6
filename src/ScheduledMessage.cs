/*
 * Stores a message's type and parameters as objects, with a date; the default constructor gives an
 * empty list and DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

public class ScheduledMessage
{
	public List<object> typeAndParams;
	public DateTime date;

	public ScheduledMessage()
	{
		typeAndParams = new List<object>();
		date = DateTime.MinValue;
	}

	public ScheduledMessage(object[] typeAndParams, DateTime date)
	{
		// Copies the array into a new list, so later edits to the array do not change this
		// message.
		this.typeAndParams = new List<object>(typeAndParams);
		this.date = date;
	}
}
