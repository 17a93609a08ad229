/*
 * One call to the game server as RequestBuilder fills it: the page and its parameters, sent as form
 * fields by ServerCallHandler.
 */
using System.Collections.Generic;

public class request {
	public Dictionary<string, object> call_params = new Dictionary<string, object>();
}
