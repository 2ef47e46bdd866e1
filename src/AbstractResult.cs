/*
 * Parses a WWW response inside the constructor. A transport error sets Success to false and Error
 * to ServerErrorCode.System. Otherwise the body is unescaped and read as JSON, Error is taken from
 * its "error" field, and OnParse runs only when that field equals ServerErrorCode.None. Because
 * OnParse is called from this base constructor, it runs before any subclass constructor body.
 */
using System;
using UnityEngine;
using Cyberix.Libs;
using Cyberix.Utils;

public abstract class AbstractResult {
	private bool success;
	private string errorMessage;

	public AbstractResult(WWW www) {
		this.errorMessage = www.error;
		this.success = string.IsNullOrEmpty(this.errorMessage);

		if (this.success) {
            // The whole body is percent-decoded before JSON parsing, so a sequence such as "%22"
            // turns into a quote character.
            string text = Uri.UnescapeDataString(www.text);
			JsonReader o = new JsonReader(text);
            // A reply with no "error" field counts as ServerErrorCode.None and is parsed.
            error = o.GetInt("error", ServerErrorCode.None);
            if (error == ServerErrorCode.None) {
                this.OnParse(o);
            }
		} else {
            Debug.LogWarning(www.url);
            Debug.LogWarning(errorMessage);
            error = ServerErrorCode.System;
        }
	}

	public bool Success {
		get { return this.success; }
	}

	public string ErrorMessage {
		get { return this.errorMessage; }
	}


    public int Error {
        get { return error; }
    }
    /// <summary>
    /// Both constructor branches overwrite this, so -1 is never seen once construction has
    /// finished.
    /// </summary>
    private int error = -1;

	abstract public void OnParse(JsonReader o);
}
