/*
 * Client proxy for a remote-control and music-library service reached over SOAP at an address the
 * caller supplies. Each public operation sends one RPC-style request named after itself. Where an
 * operation has a result, the proxy casts the first element of the returned object array to the
 * declared type. Every operation has three forms: a blocking call through
 * SoapHttpClientProtocol.Invoke, and a Begin/End pair through BeginInvoke/EndInvoke, where the
 * IAsyncResult from Begin must be passed to the matching End. The only state is the inherited Url
 * and Timeout, set in the constructor, and only ConnectionCheck catches exceptions.
 */
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace ZenviNex.BranonorWebReference {

/// <summary>
/// The WebServiceBinding attribute names the binding and XML namespace for the service.
/// SoapHttpClientProtocol reads it, together with each method's SoapRpcMethod attribute, by
/// reflection to build the SOAPAction header and the request envelope. DebuggerStepThrough makes
/// the debugger step over these wrappers instead of into them. DesignerCategory("code") makes the
/// IDE open the class as code rather than on a component design surface.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="BranonorServiceBinding", Namespace="http://schemas.microsoft.com/clr/nsassem/BelteVia/Branonor%20Pocket%20Remote%20Server" +
    "%2C%20Version%3D1.0.1864.21847%2C%20Culture%3Dneutral%2C%20PublicKeyToken%3Dnull")]
public class BranonorServiceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
 
 
    /// <summary>
    /// The endpoint comes only from pUrl, and nothing else in this class assigns Url. Every request
    /// from an instance, blocking or async, therefore goes to pUrl unless a caller later sets the
    /// public Url property inherited from the base class.
    /// </summary>
    public BranonorServiceService(string pUrl) :
            base() {
        // Url is read when each request is built, so assigning it later redirects every following
        // call on the same instance without creating a new proxy.
        this.Url = pUrl;
		// Timeout is in milliseconds: a blocking call that gets no reply within 5000 ms, five
		// seconds, ends with a WebException, which ConnectionCheck turns into false and every
		// other blocking method passes on. The setting governs the synchronous Invoke path.
		this.Timeout = 5000;
    }
    
    /// <summary>
    /// The first attribute string is the SOAPAction sent in the HTTP header, and the two namespaces
    /// qualify the request and response elements. The return attribute tells the deserializer to
    /// read the result from an element called "return"; every method below that returns a value
    /// carries the same attribute.
    /// </summary>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
        "emote Server#ConnectionCheck", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
        "erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
        "erver")]
    [return: System.Xml.Serialization.SoapElementAttribute("return")]
    public bool ConnectionCheck() {

        // The try turns this into a probe that cannot throw. A timeout after 5000 ms, a refused
        // connection, a SOAP fault and a reply of the wrong type all end as false, so a caller
        // sees the same value for an unreachable server and for one that answered false.
        try
        {
            // The empty array means the operation takes no parameters. Invoke serializes the
            // request, blocks until the reply or the timeout, and returns the response values in
            // declared order, here a single bool.
            object[] results = this.Invoke("ConnectionCheck", new object[0]);
            // Unboxing results[0] throws if the value is null or not a bool; inside the try that
            // exception also becomes false.
            return ((bool)(results[0]));
        }
        catch
        {
            // The bare catch takes every exception type and drops it, so the caller receives only
            // false, with no cause attached.
            return false;
        }
    }
	
	/// <summary>
	/// Starts the same request without blocking and returns at once; callback runs when the reply
	/// arrives, and asyncState travels on the IAsyncResult. No try/catch wraps this pair, so unlike
	/// the blocking form a failure reaches the caller as an exception from EndConnectionCheck.
	/// </summary>
	public System.IAsyncResult BeginConnectionCheck(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("ConnectionCheck", new object[0], callback, asyncState);
	}
	
	/// <summary>
	/// The argument must be the IAsyncResult that BeginConnectionCheck on this instance returned.
	/// EndInvoke waits for the reply if it has not yet arrived and rethrows any error the request
	/// raised.
	/// </summary>
	public bool EndConnectionCheck(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		// Same unboxing as the blocking form, but a null or non-bool value throws here instead of
		// giving false.
		return ((bool)(results[0]));
	}
	
	/// <summary>
	/// Left sends a request with no arguments and expects no result. Invoke finds these attributes
	/// by looking up the method name it is given, so the C# method name, the name after '#' in the
	/// SOAPAction and the Invoke string must all agree; renaming only the method breaks the lookup.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Left", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Left() {
		// The array Invoke returns is ignored because there is no result. A SOAP fault, an HTTP
		// error or the 5000 ms timeout still surfaces as an exception from this call.
		this.Invoke("Left", new object[0]);
	}
	
	/// <summary>
	/// Every Begin method in this class has this shape: operation name and argument array as in the
	/// blocking form, with callback and state passed straight to BeginInvoke, which returns the
	/// IAsyncResult the caller keeps for End.
	/// </summary>
	public System.IAsyncResult BeginLeft(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Left", new object[0], callback, asyncState);
	}
	
	/// <summary>
	/// For an operation without a result, End exists only to complete the call; if it is never
	/// called, a failed request goes unnoticed.
	/// </summary>
	public void EndLeft(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Up repeats the Left pattern, as do Right and Down below. Only the operation name differs,
	/// and it appears in the SOAPAction and in both the Invoke and BeginInvoke strings, so a rename
	/// has to touch all three.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Up", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Up() {
		// Returns only after the server replies or the timeout passes.
		this.Invoke("Up", new object[0]);
	}
	
	/// <summary>
	/// Same request as Up, started without blocking.
	/// </summary>
	public System.IAsyncResult BeginUp(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Up", new object[0], callback, asyncState);
	}
	
	/// <summary>
	/// Completes BeginUp and rethrows any fault from the request.
	/// </summary>
	public void EndUp(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Right follows the Left pattern with its own operation name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Right", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Right() {
		// No arguments and no result; exceptions propagate to the caller.
		this.Invoke("Right", new object[0]);
	}
	
	public System.IAsyncResult BeginRight(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Right", new object[0], callback, asyncState);
	}
	
	/// <summary>
	/// Completes BeginRight; the result array is empty and discarded.
	/// </summary>
	public void EndRight(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Down follows the same pattern. SOAP element names are XML names and therefore
	/// case-sensitive, so "Down" must keep this exact spelling in every place it appears.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Down", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Down() {
		// Sends Down with an empty argument list.
		this.Invoke("Down", new object[0]);
	}
	
	public System.IAsyncResult BeginDown(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Down", new object[0], callback, asyncState);
	}
	
	public void EndDown(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Clear takes no arguments and returns nothing; the client sends only the operation name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Clear", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Clear() {
		// Blocking call; failures propagate.
		this.Invoke("Clear", new object[0]);
	}
	
	public System.IAsyncResult BeginClear(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Clear", new object[0], callback, asyncState);
	}
	
	public void EndClear(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// The operation is spelled "Volumeup" with a lower-case u, while its counterpart below is
	/// "VolumeDown". XML names are case-sensitive, so this spelling must stay the same in the
	/// attribute, the method name and both invoke strings.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Volumeup", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Volumeup() {
		// Sends Volumeup with no arguments.
		this.Invoke("Volumeup", new object[0]);
	}
	
	/// <summary>
	/// The Begin and End names follow the operation name verbatim, lower-case u included.
	/// </summary>
	public System.IAsyncResult BeginVolumeup(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Volumeup", new object[0], callback, asyncState);
	}
	
	public void EndVolumeup(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// VolumeDown mirrors Volumeup except for the capital D in its name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#VolumeDown", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void VolumeDown() {
		// Sends VolumeDown with no arguments.
		this.Invoke("VolumeDown", new object[0]);
	}
	
	public System.IAsyncResult BeginVolumeDown(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("VolumeDown", new object[0], callback, asyncState);
	}
	
	public void EndVolumeDown(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// OK sends the operation of that name with no arguments.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#OK", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void OK() {
		// Blocking call; no result is read.
		this.Invoke("OK", new object[0]);
	}
	
	public System.IAsyncResult BeginOK(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("OK", new object[0], callback, asyncState);
	}
	
	public void EndOK(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Back takes no arguments and returns nothing.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Back", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Back() {
		// Failures propagate as exceptions.
		this.Invoke("Back", new object[0]);
	}
	
	public System.IAsyncResult BeginBack(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Back", new object[0], callback, asyncState);
	}
	
	public void EndBack(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Button_0 through Button_9 are ten separate parameterless operations rather than one
	/// operation with a digit argument. Code that maps a digit to a call must therefore choose the
	/// method by name: the digit 7 means calling Button_7, whose request carries the name
	/// "Button_7".
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_0", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_0() {
		// The underscore is part of the operation name and must appear in the Invoke string
		// exactly as it does in the SOAPAction.
		this.Invoke("Button_0", new object[0]);
	}
	
	/// <summary>
	/// Async form of the digit-0 operation.
	/// </summary>
	public System.IAsyncResult BeginButton_0(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_0", new object[0], callback, asyncState);
	}
	
	public void EndButton_0(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern as Button_0, for the digit 1.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_1", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_1() {
		this.Invoke("Button_1", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_1(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_1", new object[0], callback, asyncState);
	}
	
	public void EndButton_1(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 2.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_2", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_2() {
		this.Invoke("Button_2", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_2(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_2", new object[0], callback, asyncState);
	}
	
	public void EndButton_2(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 3.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_3", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_3() {
		this.Invoke("Button_3", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_3(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_3", new object[0], callback, asyncState);
	}
	
	public void EndButton_3(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 4.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_4", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_4() {
		this.Invoke("Button_4", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_4(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_4", new object[0], callback, asyncState);
	}
	
	public void EndButton_4(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 5.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_5", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_5() {
		this.Invoke("Button_5", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_5(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_5", new object[0], callback, asyncState);
	}
	
	public void EndButton_5(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 6.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_6", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_6() {
		this.Invoke("Button_6", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_6(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_6", new object[0], callback, asyncState);
	}
	
	public void EndButton_6(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 7.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_7", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_7() {
		this.Invoke("Button_7", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_7(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_7", new object[0], callback, asyncState);
	}
	
	public void EndButton_7(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern, for the digit 8.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_8", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_8() {
		this.Invoke("Button_8", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_8(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_8", new object[0], callback, asyncState);
	}
	
	public void EndButton_8(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Last of the ten digit operations, for the digit 9; there is no Button_10.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Button_9", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Button_9() {
		this.Invoke("Button_9", new object[0]);
	}
	
	public System.IAsyncResult BeginButton_9(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Button_9", new object[0], callback, asyncState);
	}
	
	public void EndButton_9(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Minimize: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Minimize", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Minimize() {
		// Blocking call; a fault or timeout propagates.
		this.Invoke("Minimize", new object[0]);
	}
	
	public System.IAsyncResult BeginMinimize(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Minimize", new object[0], callback, asyncState);
	}
	
	public void EndMinimize(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Mute is a single parameterless operation; the client sends no on or off value, only the
	/// operation name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Mute", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Mute() {
		this.Invoke("Mute", new object[0]);
	}
	
	public System.IAsyncResult BeginMute(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Mute", new object[0], callback, asyncState);
	}
	
	public void EndMute(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// ChannelUp and ChannelDown below are separate parameterless operations; neither takes a
	/// channel number.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#ChannelUp", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void ChannelUp() {
		// Sends ChannelUp with no arguments.
		this.Invoke("ChannelUp", new object[0]);
	}
	
	public System.IAsyncResult BeginChannelUp(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("ChannelUp", new object[0], callback, asyncState);
	}
	
	public void EndChannelUp(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Counterpart of ChannelUp; the same rules apply.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#ChannelDown", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void ChannelDown() {
		this.Invoke("ChannelDown", new object[0]);
	}
	
	public System.IAsyncResult BeginChannelDown(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("ChannelDown", new object[0], callback, asyncState);
	}
	
	public void EndChannelDown(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Enter: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Enter", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Enter() {
		this.Invoke("Enter", new object[0]);
	}
	
	public System.IAsyncResult BeginEnter(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Enter", new object[0], callback, asyncState);
	}
	
	public void EndEnter(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Stop: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Stop", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Stop() {
		this.Invoke("Stop", new object[0]);
	}
	
	public System.IAsyncResult BeginStop(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Stop", new object[0], callback, asyncState);
	}
	
	public void EndStop(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Play takes no argument, so it cannot name a song; PlayASelectedSong and AddAndPlayASong
	/// further down are the operations that carry one.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Play", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Play() {
		// Blocking call; exceptions propagate.
		this.Invoke("Play", new object[0]);
	}
	
	public System.IAsyncResult BeginPlay(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Play", new object[0], callback, asyncState);
	}
	
	public void EndPlay(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// PlayAfterPause is a separate operation from Play. The client decides which of the two to
	/// send, because neither carries an argument that would tell the server the current playback
	/// state.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PlayAfterPause", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void PlayAfterPause() {
		// Sends PlayAfterPause with no arguments.
		this.Invoke("PlayAfterPause", new object[0]);
	}
	
	public System.IAsyncResult BeginPlayAfterPause(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PlayAfterPause", new object[0], callback, asyncState);
	}
	
	public void EndPlayAfterPause(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Power returns nothing, so this call does not report whether it took effect; PowerCheck below
	/// is the separate call that returns a bool.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Power", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Power() {
		// Blocking call; failures propagate.
		this.Invoke("Power", new object[0]);
	}
	
	public System.IAsyncResult BeginPower(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Power", new object[0], callback, asyncState);
	}
	
	public void EndPower(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Unlike ConnectionCheck, PowerCheck has no try/catch, so an unreachable server or a timeout
	/// after 5000 ms throws to the caller instead of giving false.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PowerCheck", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public bool PowerCheck() {
		// Blocks for the reply, with no parameters sent.
		object[] results = this.Invoke("PowerCheck", new object[0]);
		// Unboxing throws if the returned value is null or not a bool.
		return ((bool)(results[0]));
	}
	
	/// <summary>
	/// Async form; the result is read only by EndPowerCheck.
	/// </summary>
	public System.IAsyncResult BeginPowerCheck(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PowerCheck", new object[0], callback, asyncState);
	}
	
	/// <summary>
	/// Rethrows any request error, then unboxes the bool as the blocking form does.
	/// </summary>
	public bool EndPowerCheck(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <summary>
	/// ResetMCE: no arguments, no result; the client sends only the name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#ResetMCE", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void ResetMCE() {
		// Blocking call; exceptions propagate.
		this.Invoke("ResetMCE", new object[0]);
	}
	
	public System.IAsyncResult BeginResetMCE(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("ResetMCE", new object[0], callback, asyncState);
	}
	
	public void EndResetMCE(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Rewind: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Rewind", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Rewind() {
		this.Invoke("Rewind", new object[0]);
	}
	
	public System.IAsyncResult BeginRewind(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Rewind", new object[0], callback, asyncState);
	}
	
	public void EndRewind(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Forward: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Forward", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Forward() {
		this.Invoke("Forward", new object[0]);
	}
	
	public System.IAsyncResult BeginForward(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Forward", new object[0], callback, asyncState);
	}
	
	public void EndForward(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Parameterless Next. It shares the SOAPAction "#Next" with the int overload below; inside the
	/// proxy the two are kept apart by name, "Next" here and "Next1" there.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Next", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Next() {
		// Passing "Next" selects this parameterless method, whose empty parameter list matches the
		// empty array.
		this.Invoke("Next", new object[0]);
	}
	
	public System.IAsyncResult BeginNext(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Next", new object[0], callback, asyncState);
	}
	
	public void EndNext(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
    /// <summary>
    /// This overload gets the WebMethod MessageName "Next1" because two proxy methods with the same
    /// name could not be told apart by the name lookup Invoke performs. The SOAPAction stays
    /// "#Next", the same as the parameterless form.
    /// </summary>
    [System.Web.Services.WebMethodAttribute(MessageName="Next1")]
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Next", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Next(int pNoOfTimes) {
		// Invoke must be passed "Next1", the MessageName, and not "Next", which would select the
		// parameterless overload whose empty parameter list does not match this one-element array.
		// pNoOfTimes is boxed and sent as given, with no check for zero or negative values;
		// Next(3) sends a single int 3.
		this.Invoke("Next1", new object[] {
                    pNoOfTimes});
	}
	
	/// <summary>
	/// The async pair carries the message name: BeginNext1 and EndNext1 belong to Next(int), and
	/// BeginNext and EndNext to the parameterless form.
	/// </summary>
	public System.IAsyncResult BeginNext1(int pNoOfTimes, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Next1", new object[] {
                    pNoOfTimes}, callback, asyncState);
	}
	
	/// <summary>
	/// Completes BeginNext1; nothing is returned.
	/// </summary>
	public void EndNext1(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Previous: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Previous", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Previous() {
		this.Invoke("Previous", new object[0]);
	}
	
	public System.IAsyncResult BeginPrevious(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Previous", new object[0], callback, asyncState);
	}
	
	public void EndPrevious(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Parameterless PreviousSong. It shares its SOAPAction with the int overload below, which is
	/// kept apart by the message name "PreviousSong1".
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PreviousSong", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void PreviousSong() {
		// "PreviousSong" here selects the parameterless method.
		this.Invoke("PreviousSong", new object[0]);
	}
	
	public System.IAsyncResult BeginPreviousSong(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PreviousSong", new object[0], callback, asyncState);
	}
	
	public void EndPreviousSong(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
    /// <summary>
    /// Overload with a count. MessageName "PreviousSong1" lets the proxy distinguish it from the
    /// parameterless PreviousSong, while both send the same SOAPAction.
    /// </summary>
    [System.Web.Services.WebMethodAttribute(MessageName="PreviousSong1")]
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PreviousSong", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void PreviousSong(int pNoOfTimes) {
		// The string must be the MessageName "PreviousSong1" so the lookup finds the overload that
		// takes one int. pNoOfTimes is sent unchanged, with no client-side check.
		this.Invoke("PreviousSong1", new object[] {
                    pNoOfTimes});
	}
	
	/// <summary>
	/// Async pair for the int overload, named after its message name like BeginNext1.
	/// </summary>
	public System.IAsyncResult BeginPreviousSong1(int pNoOfTimes, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PreviousSong1", new object[] {
                    pNoOfTimes}, callback, asyncState);
	}
	
	/// <summary>
	/// Completes BeginPreviousSong1.
	/// </summary>
	public void EndPreviousSong1(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Pause: no arguments, no result; PlayAfterPause is the operation this file pairs with it by
	/// name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Pause", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Pause() {
		this.Invoke("Pause", new object[0]);
	}
	
	public System.IAsyncResult BeginPause(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Pause", new object[0], callback, asyncState);
	}
	
	public void EndPause(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Guide: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Guide", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Guide() {
		this.Invoke("Guide", new object[0]);
	}
	
	public System.IAsyncResult BeginGuide(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Guide", new object[0], callback, asyncState);
	}
	
	public void EndGuide(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// LiveTV: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#LiveTV", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void LiveTV() {
		this.Invoke("LiveTV", new object[0]);
	}
	
	public System.IAsyncResult BeginLiveTV(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("LiveTV", new object[0], callback, asyncState);
	}
	
	public void EndLiveTV(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// FullScreen takes no argument, so the client sends no desired state, only the operation name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#FullScreen", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void FullScreen() {
		this.Invoke("FullScreen", new object[0]);
	}
	
	public System.IAsyncResult BeginFullScreen(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("FullScreen", new object[0], callback, asyncState);
	}
	
	public void EndFullScreen(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// MyVideos, MyPictures and MyMusic below are three separate parameterless operations that
	/// share one pattern.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#MyVideos", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void MyVideos() {
		this.Invoke("MyVideos", new object[0]);
	}
	
	public System.IAsyncResult BeginMyVideos(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("MyVideos", new object[0], callback, asyncState);
	}
	
	public void EndMyVideos(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same pattern as MyVideos.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#MyPictures", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void MyPictures() {
		this.Invoke("MyPictures", new object[0]);
	}
	
	public System.IAsyncResult BeginMyPictures(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("MyPictures", new object[0], callback, asyncState);
	}
	
	public void EndMyPictures(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Parameterless MyMusic; GoToMyMusic further down is a different operation that also sends an
	/// int.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#MyMusic", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void MyMusic() {
		this.Invoke("MyMusic", new object[0]);
	}
	
	public System.IAsyncResult BeginMyMusic(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("MyMusic", new object[0], callback, asyncState);
	}
	
	public void EndMyMusic(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Returns an int read from the "return" element. This class attaches no meaning to the value,
	/// and a null or non-int reply makes the unboxing throw.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#FindMCEWindow", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int FindMCEWindow() {
		// Blocks for the reply; no parameters are sent.
		object[] results = this.Invoke("FindMCEWindow", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginFindMCEWindow(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("FindMCEWindow", new object[0], callback, asyncState);
	}
	
	/// <summary>
	/// Rethrows any request error before unboxing the int.
	/// </summary>
	public int EndFindMCEWindow(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Sends one int whose parameter name, MediaStatus, matches the name of the GetMediaStatus
	/// operation that returns an int. The value is boxed and sent unchanged, and the client
	/// performs no range check.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GoToMyMusic", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void GoToMyMusic(int MediaStatus) {
		// The one-element array carries MediaStatus in the single parameter position.
		this.Invoke("GoToMyMusic", new object[] {
                    MediaStatus});
	}
	
	/// <summary>
	/// Async form; the int is captured into the array when BeginGoToMyMusic is called, not when the
	/// request completes.
	/// </summary>
	public System.IAsyncResult BeginGoToMyMusic(int MediaStatus, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GoToMyMusic", new object[] {
                    MediaStatus}, callback, asyncState);
	}
	
	public void EndGoToMyMusic(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// RecordTV and Record below are two separate parameterless operations; the client chooses
	/// which name to send.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#RecordTV", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void RecordTV() {
		this.Invoke("RecordTV", new object[0]);
	}
	
	public System.IAsyncResult BeginRecordTV(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("RecordTV", new object[0], callback, asyncState);
	}
	
	public void EndRecordTV(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Record: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#Record", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void Record() {
		this.Invoke("Record", new object[0]);
	}
	
	public System.IAsyncResult BeginRecord(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Record", new object[0], callback, asyncState);
	}
	
	public void EndRecord(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// MyTV: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#MyTV", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void MyTV() {
		this.Invoke("MyTV", new object[0]);
	}
	
	public System.IAsyncResult BeginMyTV(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("MyTV", new object[0], callback, asyncState);
	}
	
	public void EndMyTV(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// MoreInfo: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#MoreInfo", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void MoreInfo() {
		this.Invoke("MoreInfo", new object[0]);
	}
	
	public System.IAsyncResult BeginMoreInfo(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("MoreInfo", new object[0], callback, asyncState);
	}
	
	public void EndMoreInfo(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// DVD: no arguments, no result.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#DVD", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void DVD() {
		this.Invoke("DVD", new object[0]);
	}
	
	public System.IAsyncResult BeginDVD(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("DVD", new object[0], callback, asyncState);
	}
	
	public void EndDVD(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// WindowsKey: no arguments, no result; the client sends only the operation name.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#WindowsKey", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void WindowsKey() {
		this.Invoke("WindowsKey", new object[0]);
	}
	
	public System.IAsyncResult BeginWindowsKey(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("WindowsKey", new object[0], callback, asyncState);
	}
	
	public void EndWindowsKey(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// A single bool argument chooses between the two states named in the operation; the client
	/// forwards it unchanged as a SOAP boolean.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NumericOffOn", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void NumericOffOn(bool pNumericOff) {
		// The bool is boxed into the only slot of the argument array.
		this.Invoke("NumericOffOn", new object[] {
                    pNumericOff});
	}
	
	public System.IAsyncResult BeginNumericOffOn(bool pNumericOff, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NumericOffOn", new object[] {
                    pNumericOff}, callback, asyncState);
	}
	
	public void EndNumericOffOn(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Paged list request: the client sends pStartIndex and pEndIndex untouched and does not check
	/// that start is not greater than end, or that either falls within the count from
	/// NoOfPlayLists. What a reversed or out-of-range pair returns is up to the server.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetPlayLists", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetPlayLists(int pStartIndex, int pEndIndex) {
		// The bounds go into the array in signature order, start then end. Invoke matches array
		// elements to the method's parameters by position, so swapping them here would swap them
		// in the request.
		object[] results = this.Invoke("GetPlayLists", new object[] {
                    pStartIndex,
                    pEndIndex});
		// A nil return deserializes to null, and the cast passes null through without error, so
		// callers need a null test before reading Length.
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Async form; the same two bounds are captured when the request starts.
	/// </summary>
	public System.IAsyncResult BeginGetPlayLists(int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetPlayLists", new object[] {
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	/// <summary>
	/// Rethrows any request error, then casts the result to string[], null included.
	/// </summary>
	public string[] EndGetPlayLists(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Returns the int count for one playlist index. GetSongsWithPlayListIndex below takes the same
	/// index as its first argument, so a caller can read the count first and then request songs in
	/// start and end chunks.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfSongsInAPlayList", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfSongsInAPlayList(int pPlayListIndex) {
		// The playlist index is sent as given; a negative or out-of-range index is not rejected
		// here.
		object[] results = this.Invoke("NoOfSongsInAPlayList", new object[] {
                    pPlayListIndex});
		// Unboxing throws if the reply value is null or not an int.
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfSongsInAPlayList(int pPlayListIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfSongsInAPlayList", new object[] {
                    pPlayListIndex}, callback, asyncState);
	}
	
	public int EndNoOfSongsInAPlayList(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Three arguments in order: playlist index, start index, end index. The order of the array
	/// must match the parameter list exactly, because the three ints cannot be told apart by type.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetSongsWithPlayListIndex", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetSongsWithPlayListIndex(int pPlayListIndex, int pStartIndex, int pEndIndex) {
		// Builds the request from the three ints in signature order.
		object[] results = this.Invoke("GetSongsWithPlayListIndex", new object[] {
                    pPlayListIndex,
                    pStartIndex,
                    pEndIndex});
		// A null reply passes through the cast as null.
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Async form taking the same three ints in the same order.
	/// </summary>
	public System.IAsyncResult BeginGetSongsWithPlayListIndex(int pPlayListIndex, int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSongsWithPlayListIndex", new object[] {
                    pPlayListIndex,
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetSongsWithPlayListIndex(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Count of songs for an artist name. The string is sent exactly as given, so case and spacing
	/// must match whatever GetArtists returned.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfSongsInAnArtist", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfSongsInAnArtist(string pArtistName) {
		// A null pArtistName is still placed in the array; how it is serialized is left to the
		// SOAP layer.
		object[] results = this.Invoke("NoOfSongsInAnArtist", new object[] {
                    pArtistName});
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfSongsInAnArtist(string pArtistName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfSongsInAnArtist", new object[] {
                    pArtistName}, callback, asyncState);
	}
	
	public int EndNoOfSongsInAnArtist(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged counterpart of NoOfSongsInAnArtist: artist name first, then start and end indexes, all
	/// sent without client-side checks.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetSongsWithArtist", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetSongsWithArtist(string pArtistName, int pStartIndex, int pEndIndex) {
		// The name and both bounds go into the array in signature order.
		object[] results = this.Invoke("GetSongsWithArtist", new object[] {
                    pArtistName,
                    pStartIndex,
                    pEndIndex});
		// Returns whatever string array the server sent, or null.
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetSongsWithArtist(string pArtistName, int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSongsWithArtist", new object[] {
                    pArtistName,
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetSongsWithArtist(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Count of songs for an album name, sent exactly as given.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfSongsInAnAlbum", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfSongsInAnAlbum(string pAlbumName) {
		// Single-string argument array.
		object[] results = this.Invoke("NoOfSongsInAnAlbum", new object[] {
                    pAlbumName});
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfSongsInAnAlbum(string pAlbumName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfSongsInAnAlbum", new object[] {
                    pAlbumName}, callback, asyncState);
	}
	
	public int EndNoOfSongsInAnAlbum(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged counterpart of NoOfSongsInAnAlbum: album name, then start and end indexes.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetSongsWithAlbum", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetSongsWithAlbum(string pAlbumName, int pStartIndex, int pEndIndex) {
		// Array order matches the signature: album name, start, end.
		object[] results = this.Invoke("GetSongsWithAlbum", new object[] {
                    pAlbumName,
                    pStartIndex,
                    pEndIndex});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetSongsWithAlbum(string pAlbumName, int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSongsWithAlbum", new object[] {
                    pAlbumName,
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetSongsWithAlbum(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Total number of artists, returned as an int with no arguments sent.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfArtists", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfArtists() {
		// Unboxing throws on a null or non-int reply.
		object[] results = this.Invoke("NoOfArtists", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfArtists(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfArtists", new object[0], callback, asyncState);
	}
	
	public int EndNoOfArtists(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged artist names; the count from NoOfArtists gives the size of the range a caller can page
	/// through, but nothing here enforces it.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetArtists", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetArtists(int pStartIndex, int pEndIndex) {
		// Start and end are sent in signature order.
		object[] results = this.Invoke("GetArtists", new object[] {
                    pStartIndex,
                    pEndIndex});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetArtists(int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetArtists", new object[] {
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetArtists(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Total number of albums as an int; the operation name is singular, "NoOfAlbum", and must stay
	/// spelled that way.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfAlbum", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfAlbum() {
		// No parameters; the int is read from results[0].
		object[] results = this.Invoke("NoOfAlbum", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfAlbum(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfAlbum", new object[0], callback, asyncState);
	}
	
	public int EndNoOfAlbum(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged album names by start and end index. It shares its SOAPAction with the string overload
	/// below, which is kept apart by the message name "GetAlbums1".
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetAlbums", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetAlbums(int pStartIndex, int pEndIndex) {
		// "GetAlbums" selects this two-int overload.
		object[] results = this.Invoke("GetAlbums", new object[] {
                    pStartIndex,
                    pEndIndex});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetAlbums(int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetAlbums", new object[] {
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetAlbums(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
    /// <summary>
    /// Overload that takes an artist name instead of a range. MessageName "GetAlbums1" separates it
    /// from GetAlbums(int, int) inside the proxy, while both send the same SOAPAction.
    /// </summary>
    [System.Web.Services.WebMethodAttribute(MessageName="GetAlbums1")]
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetAlbums", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetAlbums(string pArtistName) {
		// Invoke must be passed "GetAlbums1"; "GetAlbums" would select the two-int overload, whose
		// parameter list does not match this one-string array.
		object[] results = this.Invoke("GetAlbums1", new object[] {
                    pArtistName});
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// The async pair is named after the message name, like BeginNext1.
	/// </summary>
	public System.IAsyncResult BeginGetAlbums1(string pArtistName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetAlbums1", new object[] {
                    pArtistName}, callback, asyncState);
	}
	
	/// <summary>
	/// Completes BeginGetAlbums1 and casts the reply to string[], null included.
	/// </summary>
	public string[] EndGetAlbums1(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Adds one song by path and returns a string from the server. The client does not interpret
	/// that string; it is cast and returned as is.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#AddASongToNowPlayList", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string AddASongToNowPlayList(string strPath) {
		// strPath is sent unchanged as the only argument.
		object[] results = this.Invoke("AddASongToNowPlayList", new object[] {
                    strPath});
		// A nil reply becomes null; a reply of another type makes the cast throw.
		return ((string)(results[0]));
	}
	
	public System.IAsyncResult BeginAddASongToNowPlayList(string strPath, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("AddASongToNowPlayList", new object[] {
                    strPath}, callback, asyncState);
	}
	
	public string EndAddASongToNowPlayList(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string)(results[0]));
	}
	
	/// <summary>
	/// Returns the current position as a string, not a number. No conversion happens here, so a
	/// caller that wants to feed it back into PutMediaCurrentPosition must parse it into a double
	/// itself.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetMediaCurrentPosition", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string GetMediaCurrentPosition() {
		// No parameters; the string is read from results[0].
		object[] results = this.Invoke("GetMediaCurrentPosition", new object[0]);
		return ((string)(results[0]));
	}
	
	public System.IAsyncResult BeginGetMediaCurrentPosition(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetMediaCurrentPosition", new object[0], callback, asyncState);
	}
	
	public string EndGetMediaCurrentPosition(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string)(results[0]));
	}
	
	/// <summary>
	/// Takes the position as a double, unlike the string GetMediaCurrentPosition returns. The value
	/// is sent unchanged, so NaN, negative or out-of-range positions are not filtered on the
	/// client.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PutMediaCurrentPosition", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void PutMediaCurrentPosition(double position) {
		// The double is boxed into the single argument slot.
		this.Invoke("PutMediaCurrentPosition", new object[] {
                    position});
	}
	
	public System.IAsyncResult BeginPutMediaCurrentPosition(double position, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PutMediaCurrentPosition", new object[] {
                    position}, callback, asyncState);
	}
	
	public void EndPutMediaCurrentPosition(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// The operation name starts with a lower-case g. Because XML names are case-sensitive,
	/// "getAlbumImage" must keep that casing in the attribute, the method and both invoke strings.
	/// It takes a song path and returns a string that the client does not interpret.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#getAlbumImage", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string getAlbumImage(string pSongPath) {
		// pSongPath is sent as given.
		object[] results = this.Invoke("getAlbumImage", new object[] {
                    pSongPath});
		return ((string)(results[0]));
	}
	
	/// <summary>
	/// The async names take the operation name verbatim, which gives BegingetAlbumImage and
	/// EndgetAlbumImage.
	/// </summary>
	public System.IAsyncResult BegingetAlbumImage(string pSongPath, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("getAlbumImage", new object[] {
                    pSongPath}, callback, asyncState);
	}
	
	/// <summary>
	/// Rethrows any request error, then casts the reply to string.
	/// </summary>
	public string EndgetAlbumImage(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string)(results[0]));
	}
	
	/// <summary>
	/// Sends two indexes, old then new. Both are ints, so the array order is the only thing that
	/// tells them apart; swapping the two elements below would move the song the other way without
	/// any error.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#MoveASong", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void MoveASong(int _iOldIndex, int _iNewIndex) {
		// The order of the array matches the signature: _iOldIndex first, _iNewIndex second.
		this.Invoke("MoveASong", new object[] {
                    _iOldIndex,
                    _iNewIndex});
	}
	
	/// <summary>
	/// Async form; both indexes are captured when the request starts.
	/// </summary>
	public System.IAsyncResult BeginMoveASong(int _iOldIndex, int _iNewIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("MoveASong", new object[] {
                    _iOldIndex,
                    _iNewIndex}, callback, asyncState);
	}
	
	public void EndMoveASong(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Removes by index; the int is sent as given, with no check against NoOfSongsInNowPlaying.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#RemoveASong", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void RemoveASong(int SongIndex) {
		// Single-int argument array.
		this.Invoke("RemoveASong", new object[] {
                    SongIndex});
	}
	
	public System.IAsyncResult BeginRemoveASong(int SongIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("RemoveASong", new object[] {
                    SongIndex}, callback, asyncState);
	}
	
	public void EndRemoveASong(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Sends one string describing the song; its format is not built or checked here and is passed
	/// through exactly as the caller supplies it.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PlayASelectedSong", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void PlayASelectedSong(string pSongInfo) {
		// The string goes into the only argument slot.
		this.Invoke("PlayASelectedSong", new object[] {
                    pSongInfo});
	}
	
	public System.IAsyncResult BeginPlayASelectedSong(string pSongInfo, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PlayASelectedSong", new object[] {
                    pSongInfo}, callback, asyncState);
	}
	
	public void EndPlayASelectedSong(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Count of entries in the now-playing list, usable as the upper bound when choosing indexes
	/// for GetNowPlayingMetaData, MoveASong and RemoveASong. Nothing here enforces that bound.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfSongsInNowPlaying", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfSongsInNowPlaying() {
		// No parameters; unboxing throws on a null or non-int reply.
		object[] results = this.Invoke("NoOfSongsInNowPlaying", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfSongsInNowPlaying(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfSongsInNowPlaying", new object[0], callback, asyncState);
	}
	
	public int EndNoOfSongsInNowPlaying(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Total number of playlists, the range for GetPlayLists and for the playlist index of
	/// NoOfSongsInAPlayList.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfPlayLists", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfPlayLists() {
		// Same blocking-call-and-unbox pattern as the other counts.
		object[] results = this.Invoke("NoOfPlayLists", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfPlayLists(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfPlayLists", new object[0], callback, asyncState);
	}
	
	public int EndNoOfPlayLists(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Sends a station name as a string. GetRadioStations below returns a string array, so a caller
	/// can pass one of its entries here unchanged.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#PlayRadio", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void PlayRadio(string RadioStationName) {
		// RadioStationName is sent exactly as given.
		this.Invoke("PlayRadio", new object[] {
                    RadioStationName});
	}
	
	public System.IAsyncResult BeginPlayRadio(string RadioStationName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("PlayRadio", new object[] {
                    RadioStationName}, callback, asyncState);
	}
	
	public void EndPlayRadio(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Returns an int status. This class defines no names for its values, so callers compare raw
	/// numbers.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetMediaStatus", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int GetMediaStatus() {
		// Unboxing throws on a null or non-int reply.
		object[] results = this.Invoke("GetMediaStatus", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginGetMediaStatus(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetMediaStatus", new object[0], callback, asyncState);
	}
	
	public int EndGetMediaStatus(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged metadata for the now-playing list, with a starting and an ending index sent in that
	/// order and not checked against NoOfSongsInNowPlaying.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetNowPlayingMetaData", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetNowPlayingMetaData(int pSongStartingIndex, int pSongEndingIndex) {
		// Starting index first, ending index second, matching the signature.
		object[] results = this.Invoke("GetNowPlayingMetaData", new object[] {
                    pSongStartingIndex,
                    pSongEndingIndex});
		// Returns the string array as sent, or null.
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetNowPlayingMetaData(int pSongStartingIndex, int pSongEndingIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetNowPlayingMetaData", new object[] {
                    pSongStartingIndex,
                    pSongEndingIndex}, callback, asyncState);
	}
	
	public string[] EndGetNowPlayingMetaData(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Returns one string for the current song; the client does not split or parse it.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetCurrentSongInfo", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string GetCurrentSongInfo() {
		// No parameters.
		object[] results = this.Invoke("GetCurrentSongInfo", new object[0]);
		return ((string)(results[0]));
	}
	
	public System.IAsyncResult BeginGetCurrentSongInfo(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetCurrentSongInfo", new object[0], callback, asyncState);
	}
	
	public string EndGetCurrentSongInfo(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string)(results[0]));
	}
	
	/// <summary>
	/// Returns all stations in one call, unlike the paged getters that take start and end indexes,
	/// so the size of the reply is not bounded by the client.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetRadioStations", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetRadioStations() {
		// A null reply passes the cast as null.
		object[] results = this.Invoke("GetRadioStations", new object[0]);
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetRadioStations(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetRadioStations", new object[0], callback, asyncState);
	}
	
	public string[] EndGetRadioStations(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Reads the shuffle flag as a bool. It has no try/catch, so a timeout throws instead of giving
	/// false.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetShuffle", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public bool GetShuffle() {
		// No parameters; unboxing throws on a null or non-bool reply.
		object[] results = this.Invoke("GetShuffle", new object[0]);
		return ((bool)(results[0]));
	}
	
	public System.IAsyncResult BeginGetShuffle(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetShuffle", new object[0], callback, asyncState);
	}
	
	public bool EndGetShuffle(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <summary>
	/// Writes the shuffle flag. Setting it and then calling GetShuffle takes two separate round
	/// trips, each subject to the 5000 ms timeout.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#SetShuffle", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void SetShuffle(bool pShuffleStatus) {
		// The bool is sent unchanged as the only argument.
		this.Invoke("SetShuffle", new object[] {
                    pShuffleStatus});
	}
	
	public System.IAsyncResult BeginSetShuffle(bool pShuffleStatus, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("SetShuffle", new object[] {
                    pShuffleStatus}, callback, asyncState);
	}
	
	public void EndSetShuffle(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Count of songs that match a search string. The same string must be passed to
	/// GetSongsBySearch for the count and the pages to refer to one search.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfSongsBySearch", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfSongsBySearch(string pSearchValue) {
		// pSearchValue is sent exactly as given; no trimming or case change happens here.
		object[] results = this.Invoke("NoOfSongsBySearch", new object[] {
                    pSearchValue});
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfSongsBySearch(string pSearchValue, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfSongsBySearch", new object[] {
                    pSearchValue}, callback, asyncState);
	}
	
	public int EndNoOfSongsBySearch(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged search results: search string, then start and end indexes, sent without client-side
	/// checks.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetSongsBySearch", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetSongsBySearch(string pSearchValue, int pStartIndex, int pEndIndex) {
		// Array order: search value, start, end, matching the signature.
		object[] results = this.Invoke("GetSongsBySearch", new object[] {
                    pSearchValue,
                    pStartIndex,
                    pEndIndex});
		// Returns the string array as sent, or null.
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Async form capturing all three arguments when the request starts.
	/// </summary>
	public System.IAsyncResult BeginGetSongsBySearch(string pSearchValue, int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSongsBySearch", new object[] {
                    pSearchValue,
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetSongsBySearch(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Takes a song path and asks the server both to add and to play it in one request, rather than
	/// calling AddASongToNowPlayList and then a play operation; unlike that call, it returns
	/// nothing.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#AddAndPlayASong", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void AddAndPlayASong(string pSongPath) {
		// pSongPath is sent unchanged.
		this.Invoke("AddAndPlayASong", new object[] {
                    pSongPath});
	}
	
	public System.IAsyncResult BeginAddAndPlayASong(string pSongPath, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("AddAndPlayASong", new object[] {
                    pSongPath}, callback, asyncState);
	}
	
	public void EndAddAndPlayASong(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Two strings, a list type and a list name, sent in that order. It shares its SOAPAction with
	/// the string[] overload further down, which is kept apart by the message name
	/// "AddAListOfSongs1".
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#AddAListOfSongs", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void AddAListOfSongs(string pListType, string pListName) {
		// "AddAListOfSongs" selects this two-string overload; the order of the strings must match
		// the signature.
		this.Invoke("AddAListOfSongs", new object[] {
                    pListType,
                    pListName});
	}
	
	public System.IAsyncResult BeginAddAListOfSongs(string pListType, string pListName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("AddAListOfSongs", new object[] {
                    pListType,
                    pListName}, callback, asyncState);
	}
	
	public void EndAddAListOfSongs(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Same two arguments as AddAListOfSongs, under a different operation name that the server
	/// treats as a separate operation.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#AddAListOfSongsandPlay", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void AddAListOfSongsandPlay(string pListType, string pListName) {
		// List type first, list name second.
		this.Invoke("AddAListOfSongsandPlay", new object[] {
                    pListType,
                    pListName});
	}
	
	public System.IAsyncResult BeginAddAListOfSongsandPlay(string pListType, string pListName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("AddAListOfSongsandPlay", new object[] {
                    pListType,
                    pListName}, callback, asyncState);
	}
	
	public void EndAddAListOfSongsandPlay(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// The order of the attributes does not matter to the reflection lookup. MessageName
	/// "AddAListOfSongs1" separates this string[] overload from AddAListOfSongs(string, string),
	/// while both send the same SOAPAction.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#AddAListOfSongs", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
    [System.Web.Services.WebMethodAttribute(MessageName="AddAListOfSongs1")]
	public void AddAListOfSongs(string[] pSongsList) {
		// Invoke must be passed "AddAListOfSongs1". The whole array is one argument, so it is
		// wrapped as the single element of the outer object array rather than spread into it.
		this.Invoke("AddAListOfSongs1", new object[] {
                    pSongsList});
	}
	
	/// <summary>
	/// Async pair named after the message name; the array reference is captured when the request
	/// starts.
	/// </summary>
	public System.IAsyncResult BeginAddAListOfSongs1(string[] pSongsList, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("AddAListOfSongs1", new object[] {
                    pSongsList}, callback, asyncState);
	}
	
	public void EndAddAListOfSongs1(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// Paged genre names by start and end index, sent unchecked.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetGenres", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetGenres(int pStartIndex, int pEndIndex) {
		// Start then end, in signature order.
		object[] results = this.Invoke("GetGenres", new object[] {
                    pStartIndex,
                    pEndIndex});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetGenres(int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGenres", new object[] {
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetGenres(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Total number of genres, the range for GetGenres.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfGenres", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfGenres() {
		// No parameters; unboxing throws on a null or non-int reply.
		object[] results = this.Invoke("NoOfGenres", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfGenres(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfGenres", new object[0], callback, asyncState);
	}
	
	public int EndNoOfGenres(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged songs for one genre: genre name, then start and end indexes.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetSongsWithGenre", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetSongsWithGenre(string pGenreName, int pStartIndex, int pEndIndex) {
		// Array order matches the signature.
		object[] results = this.Invoke("GetSongsWithGenre", new object[] {
                    pGenreName,
                    pStartIndex,
                    pEndIndex});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetSongsWithGenre(string pGenreName, int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSongsWithGenre", new object[] {
                    pGenreName,
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetSongsWithGenre(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Count of songs in a genre. The name must match the one sent to GetSongsWithGenre for the
	/// count and the pages to agree.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#NoOfSongsInAGenre", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int NoOfSongsInAGenre(string pGenreName) {
		// pGenreName is sent exactly as given.
		object[] results = this.Invoke("NoOfSongsInAGenre", new object[] {
                    pGenreName});
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginNoOfSongsInAGenre(string pGenreName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("NoOfSongsInAGenre", new object[] {
                    pGenreName}, callback, asyncState);
	}
	
	public int EndNoOfSongsInAGenre(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Paged view over every song, by start and end index; TotalNoOfSongs below gives the count.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetAllSongs", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string[] GetAllSongs(int pStartIndex, int pEndIndex) {
		// Start then end, in signature order.
		object[] results = this.Invoke("GetAllSongs", new object[] {
                    pStartIndex,
                    pEndIndex});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginGetAllSongs(int pStartIndex, int pEndIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetAllSongs", new object[] {
                    pStartIndex,
                    pEndIndex}, callback, asyncState);
	}
	
	public string[] EndGetAllSongs(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	/// <summary>
	/// Takes only a start index and returns a single string, not an array as GetSongsBySearch does.
	/// Callers must not treat the two as interchangeable.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GetSongsForSearch", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public string GetSongsForSearch(int pStartIndex) {
		// The start index is the only argument.
		object[] results = this.Invoke("GetSongsForSearch", new object[] {
                    pStartIndex});
		// The reply is cast to string; a nil value becomes null.
		return ((string)(results[0]));
	}
	
	public System.IAsyncResult BeginGetSongsForSearch(int pStartIndex, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSongsForSearch", new object[] {
                    pStartIndex}, callback, asyncState);
	}
	
	public string EndGetSongsForSearch(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string)(results[0]));
	}
	
	/// <summary>
	/// Count of all songs, the upper bound for GetAllSongs ranges; nothing here enforces it.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#TotalNoOfSongs", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	[return: System.Xml.Serialization.SoapElementAttribute("return")]
	public int TotalNoOfSongs() {
		// No parameters; unboxing throws on a null or non-int reply.
		object[] results = this.Invoke("TotalNoOfSongs", new object[0]);
		return ((int)(results[0]));
	}
	
	public System.IAsyncResult BeginTotalNoOfSongs(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("TotalNoOfSongs", new object[0], callback, asyncState);
	}
	
	public int EndTotalNoOfSongs(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <summary>
	/// Sends one int option. This class defines no named values for it, so callers must pass the
	/// raw numbers the server accepts, and the client performs no range check.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#ExitWindows", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void ExitWindows(int pExitOption) {
		// pExitOption is boxed into the single argument slot.
		this.Invoke("ExitWindows", new object[] {
                    pExitOption});
	}
	
	/// <summary>
	/// Async form; the option is captured when the request starts.
	/// </summary>
	public System.IAsyncResult BeginExitWindows(int pExitOption, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("ExitWindows", new object[] {
                    pExitOption}, callback, asyncState);
	}
	
	public void EndExitWindows(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	/// <summary>
	/// GoToNowPlaying and GoToNowPlayingAfterPlay below are separate parameterless operations; the
	/// client picks which name to send.
	/// </summary>
	[System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
		"emote Server#GoToNowPlaying", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
		"erver")]
	public void GoToNowPlaying() {
		// Blocking call; failures propagate.
		this.Invoke("GoToNowPlaying", new object[0]);
	}
	
	public System.IAsyncResult BeginGoToNowPlaying(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GoToNowPlaying", new object[0], callback, asyncState);
	}
	
	public void EndGoToNowPlaying(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
    /// <summary>
    /// Last operation, with the same parameterless, no-result pattern as GoToNowPlaying.
    /// </summary>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket R" +
        "emote Server#GoToNowPlayingAfterPlay", RequestNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
        "erver", ResponseNamespace="http://schemas.microsoft.com/clr/nsassem/BelteVia.BranonorService/Branonor Pocket Remote S" +
        "erver")]
    public void GoToNowPlayingAfterPlay() {
        // Sends GoToNowPlayingAfterPlay with no arguments.
        this.Invoke("GoToNowPlayingAfterPlay", new object[0]);
    }
    
    /// <summary>
    /// Async form of the last operation.
    /// </summary>
    public System.IAsyncResult BeginGoToNowPlayingAfterPlay(System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GoToNowPlayingAfterPlay", new object[0], callback, asyncState);
    }
    
    /// <summary>
    /// Completes BeginGoToNowPlayingAfterPlay and rethrows any fault from the request.
    /// </summary>
    public void EndGoToNowPlayingAfterPlay(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
}
}
