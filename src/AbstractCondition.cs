/*
 * Describes one server API request and holds its parsed reply. The constructor gives each instance
 * the next number from a static counter and builds the endpoint URL from Url.Api. Callers then add
 * server parameters, client-only values and at most one attached file. Once a response arrives,
 * ParseResult hands the WWW to the subclass's OnResult and stores what it returns. GetResult
 * yields that stored object, so it is null until ParseResult has run. Client parameters are kept
 * apart from Param and never appear in the URL built by GetUrlWithParam.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Cyberix.Utils;

public abstract class AbstractCondition {
    public bool authentication = true;

	// static.

    private static int apiIdentifier;

    // field.

    private int id;
	private string url;
	private bool post;
    private bool hasAttachedFile;
    private string attachedFileName;
    private byte[] attachedFile;
    private string attachedFileMimeType;
	private Dictionary<string, string> param;
    private AbstractResult result;
    // クライアント側で生成するパラメータ.
    private Dictionary<string, string> clientParam;

    public AbstractCondition(string appendPath, bool post = true) {
        // The static counter is shared by every subclass, so instances get 1, 2, 3 and so on in
        // the order they are constructed, whatever their type.
        id = apiIdentifier = apiIdentifier + 1;
		// Url.Api joins the path to the current API base with a slash, e.g. "shop/list" becomes
		// API + "/shop/list"; a null or empty path gives the bare base.
		this.url = Cyberix.Utils.Url.Api(appendPath);
		this.post = post;
	}

    public int ID {
        get { return id; }
    }

	public bool Post {
		get { return post; }
	}

    public bool HasAttachedFile {
        get { return hasAttachedFile; }
    }

    public string AttachedFileName {
        get { return attachedFileName; }
    }

    public byte[] AttachedFile {
        get { return attachedFile; }
    }

    public string AttachedFileMimeType {
        get { return attachedFileMimeType; }
    }

    public Dictionary<string, string> Param {
        get { return param; }
    }

	public string GetUrl() {
        return url;
	}

    /// <summary>
    /// Keys and values are appended as they are, with no URL escaping applied here.
    /// </summary>
    public string GetUrlWithParam() {
        return CreateStringParam(url, param);
    }

    public System.Type owner;

	abstract protected AbstractResult OnResult(WWW www);

    public void ParseResult(WWW www) {
        this.result = this.OnResult(www);
    }

    /// <summary>
    /// Uses an "as" cast, so it returns null both before ParseResult and when the stored result is
    /// not of type T.
    /// </summary>
    public T GetResult<T>() where T : AbstractResult {
        return this.result as T;
    }

    /// <summary>
    /// A second call replaces the first attachment, since only one name, byte array and MIME type
    /// are kept.
    /// </summary>
    public void AttachFile(string name, byte[] bytes, string mimeType) {
        this.attachedFileName = name;
        this.attachedFile = bytes;
        this.attachedFileMimeType = mimeType;
        this.hasAttachedFile = true;
    }
	
	public void AppendParam(string key, object val) {
        // The dictionary is created even if the key or value is null, so Param becomes non-null
        // after the first call whether or not anything was added.
        if (this.param == null) {
            this.param = new Dictionary<string, string>();
        }

		if (key == null || val == null) {
			return;
		}

		// Dictionary.Add throws ArgumentException when the key is already present, so each key can
		// be appended only once.
		this.param.Add(key,val.ToString());
	}

    // クライアント側にのみ追加.

    public void AddClientParam(string key, string val) {
        if (this.clientParam == null) {
            this.clientParam = new Dictionary<string, string>();
        }
        // Same rule as AppendParam: a repeated key throws, and a null key throws
        // ArgumentNullException.
        this.clientParam.Add(key, val);
    }

    // クライアント側のパラメータ取得.

    public string GetClientParam(string key, string defaultValue) {
        if (this.clientParam != null && this.clientParam.ContainsKey(key)) {
            return this.clientParam[key];
        }
        return defaultValue;
    }

    /// <summary>
    /// Example: url ".../api/v2/shop" with {a:"1", b:"x"} gives ".../api/v2/shop?a=1&amp;b=x"; the
    /// order follows the dictionary's enumeration, and an empty dictionary returns the url
    /// unchanged.
    /// </summary>
    private static string CreateStringParam(string url, Dictionary<string, string> param) {
        if (param == null) {
            return url;
        }

        bool first = true;
        StringBuilder buffer = new StringBuilder(url);
        foreach (string key in param.Keys) {
            if (first) {
                buffer.Append("?");
                first = false;
            } else {
                buffer.Append("&");
            }
            buffer.Append(key);
            buffer.Append("=");
            buffer.Append(param[key]);
        }
        return buffer.ToString();
    }
}
