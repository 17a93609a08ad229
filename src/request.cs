/*
 * One call to the game server as RequestBuilder fills it: the page and its parameters, sent as form
 * fields by ServerCallHandler.
 */
using System.Collections.Generic;

#pragma warning disable CS8981 // the callers name the class in lower case

public class request {
	public Dictionary<string, object> call_params = new Dictionary<string, object>();
}
