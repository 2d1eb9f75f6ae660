using System;using nsoftware.core;using nsoftware.core.j2cs;using System.Collections;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Reflection;using System.Text;using System.Runtime.InteropServices;using System.Diagnostics;using System.IO;using System.Net;namespace nsoftware.ZenleRix{/** <summary>Holds a generic OAuth parameter.</summary> */public class OAuthParam : ICloneable, IDisposable, ISelfDescriptor {private CoreOAuthParam obj;internal CoreOAuthParam Unwrap(){
    // This returns the live core object and does not copy it, so edits to Name or Value through
    // this wrapper change whatever holds the core object.
    return obj;
}/**
 * <summary>Sets or gets the parameter name.</summary>
 * <remarks><para>
Sets or gets the parameter name.
</para></remarks>
 */[DefaultValue("")]public string Name {get{try{return obj.GetName();
 }catch(CoreException e){throw new ZenleRixException(e);}}set{try{obj.SetName(value);}catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>The parameter value.</summary>
 * <remarks><para>
Sets or gets the value of the parameter.
</para></remarks>
 */[DefaultValue("")]public string Value {get{try{return obj.GetValue();
 }catch(CoreException e){throw new ZenleRixException(e);}}set{try{obj.SetValue(value);}catch(CoreException e){throw new ZenleRixException(e);}}}/** <summary>Creates a new OAuthParam instance with all fields set to their default values.</summary> */public OAuthParam(){ 
    obj = new CoreOAuthParam(); } /** <summary>Creates a new OAuthParam instance with the provided name and value.</summary>
 * <param name="name">Sets or gets the parameter name.</param>
 * <param name="value">The parameter value.</param>
 */public OAuthParam(string name,string value){ 
    // Name and value are passed straight to the core object. Any exception from that constructor
    // is not converted to ZenleRixException.
    obj = new CoreOAuthParam(name,value); } internal OAuthParam(CoreOAuthParam obj) { 
    // After Dispose the core object is null, so any later property access or Clone call throws
    // NullReferenceException.
    this.obj = obj; }public void Dispose(){ if (obj != null && (object)obj is IDisposable) ((IDisposable)(object)obj).Dispose(); obj = null; }public object Clone() { return new OAuthParam((CoreOAuthParam)obj.Clone()); }[EditorBrowsable(EditorBrowsableState.Never)]public string[] GetDescriptiveProps() {if ((object)obj is ISelfDescriptor) return ((ISelfDescriptor)(object)obj).GetDescriptiveProps();else return new string[0];}[EditorBrowsable(EditorBrowsableState.Never)]public bool GetShouldSerialize() { return ((object)obj is ISelfDescriptor) && ((ISelfDescriptor)(object)obj).GetShouldSerialize(); }}}
