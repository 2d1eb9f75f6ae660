/*
 * Holds one file's SFTP attributes and converts them to and from the wire layout for a given
 * protocol version. The constructor pulls fields from an iph200fy in an order set by the flags
 * bitmask and the version. Write emits them through an iph200fy in the same branch order, so the
 * two sequences must change together. Time fields are stored in milliseconds and scaled by
 * MillisPerSecond on the way in and out. The Get/Set pairs and the permission-string helpers give
 * event handlers access to the fields.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class SftpFileAttributes
	{
		/// <summary>
		/// Kept as uint because 2147483648 does not fit in an int. In the extended-attributes test,
		/// int &amp; uint promotes both sides to long, and a flags value with its top bit set is
		/// negative and sign-extends, so the masked result still equals this value.
		/// </summary>
		public static uint AttrExtended=2147483648u;
		/// <summary>
		/// Scale between the protocol's whole seconds and the millisecond values held in the time
		/// fields.
		/// </summary>
		public static long MillisPerSecond=1000;
		/// <summary>
		/// Selects which fields are present; it drives parsing directly and, after version masking,
		/// what Write emits.
		/// </summary>
		internal int flags = 0;
		/// <summary>
		/// The default of 1 stays for versions below 4, where only isDirectory and isSymlink are
		/// set, from the permissions type bits.
		/// </summary>
		internal int fileType = 1;
		internal bool isDirectory = false;
		internal bool isSymlink = false;
		internal long size = 0;
		internal String owner = "";
		internal String group = "";
		internal long allocationSize = 0;
		internal int permissions = 0;
		internal long accessTime = 0;
		internal int accessTimeNanos = 0;
		internal String acl = "";
		internal long createTime = 0;
		internal int createTimeNanos = 0;
		internal long modifiedTime = 0;
		internal int modifiedTimeNanos = 0;
		internal int attribBits = 0;
		internal String mimeType = "";
		internal int attribBitsValid = 0;
		internal String untranslatedName = "";
		internal int textHint = 0;
		internal int linkCount = 0;

		internal SftpFileAttributes() { }
		
		/// <summary>
		/// Version 4 and up reads a type value first, string owner/group under bit 128 and separate
		/// times under bits 8, 16, 32 and 32768, each time followed by an extra value when bit 256
		/// is set. Below 4, owner/group are numeric under bit 2, and bit 8 covers access and modify
		/// times together.
		/// </summary>
		internal SftpFileAttributes(iph200fy reader, int version){
			flags=reader.m();
			if (version >= 4) {
				fileType=reader.j();
            	isDirectory = (fileType == 2);
            	isSymlink = (fileType == 3);
            }
            if ((flags & 1)==1) {
				size=reader.n();
			}
            if ((version >= 6) && ((flags & 1024)==1024)) {
				allocationSize = reader.n();
			}
            // Example: at version 3 an owner value of 1000 is stored as the string "1000"; Write
            // parses it back to an int.
            if (version<4) {
	            if ((flags & 2)==2) {
					owner=""+reader.m();
					group=""+reader.m();
				}
			}
			else {
	            if ((flags & 128)==128) {
					owner=reader.o();
					group=reader.o();
				}     	
			}	            
            if ((flags & 4)==4) {
				permissions=reader.m();
				if (version<4) {
					// Only below version 4: the 0xF000 type bits of the mode pick directory at
					// 0x4000 or symlink at 0xA000. From version 4 these flags come from fileType
					// instead.
					isDirectory=((permissions & 0xf000)==0x4000);
					isSymlink=((permissions & 0xf000)==0xa000);
				}
			}
            if (version<4) {
            	if ((flags & 8)==8) {
					// Example: 1234 seconds is stored as 1234000 ms.
					accessTime=reader.m()*MillisPerSecond;
					modifiedTime=reader.m()*MillisPerSecond;
				}
	      	}
	      	else {
            	if ((flags & 8)==8) {
					accessTime=reader.n()*MillisPerSecond;
					
					if ((flags & 256)==256) {
						accessTimeNanos = reader.m();
					}
				}
            	if ((flags & 16)==16) {
					createTime=reader.n()*MillisPerSecond;
					if ((flags & 256)==256) {
						createTimeNanos = reader.m();
					}
				}
            	if ((flags & 32)==32) {
					modifiedTime=reader.n()*MillisPerSecond;
					if ((flags & 256)==256) {
						reader.m();
					}
				}
            	if ((flags & 32768)==32768) {
					// This value and its optional sub-second part are read but not kept anywhere
					// in this class.
					reader.n();
					if ((flags & 256)==256) {
						reader.m();
					}
				}
			}
            if ((version >= 4) && ((flags & 64)==64)) {
				acl=reader.o();
			}
            if ((version >= 5) && ((flags & 512)==512)) {
				attribBits=reader.m();
				if (version >= 6) {
					attribBitsValid = reader.m();
				}
			}
			if (version >= 6) {
	            if ((flags & 2048)==2048) {
					textHint=reader.j();
				}
	            if ((flags & 4096)==4096) {
					mimeType=reader.o();
				}
	            if ((flags & 8192)==8192) {
					linkCount=reader.m();
				}
	            if ((flags & 16384)==16384) {
					untranslatedName=reader.o();
				}
			}
            // A count, then that many pairs of o() calls whose results are dropped; a count of 0
            // reads nothing more.
            if ((flags & AttrExtended) == AttrExtended){
				for (int count = reader.m(), index = 0; index < count; index++) {
					reader.o();
					reader.o();
				}
			}
		}
		
		/// <summary>
		/// Clears bits the target version cannot carry before writing the mask, so the header
		/// agrees with the fields that follow. Example: flags 141 (128+8+4+1) at version 3 give
		/// mask 13, dropping the owner/group bit 128; at version 6 all four bits survive. Bit 1024,
		/// bit 32768 and the extended bit are in no mask, so they are never written.
		/// </summary>
		public void Write(iph200fy writer, int version){
			int mask = 0;
			if (version >= 6) {
				mask = flags & 31741;
			}
			else if (version >= 5) {
				mask = flags & 1021;
			}
			else if (version >= 4) {
				mask = flags & 509;
			}
			else {
				mask = flags & 15;
			}
			writer.l(mask);
            if (version >= 4) {
            	writer.i(fileType);
   			}
			if ((mask & 1)==1) {
				writer.b(size);
			}
			if (version<4) { 
	            if ((mask & 2)==2) {
					// Empty names become "0" in the fields themselves, so writing changes this
					// object. A non-numeric name such as "staff" fails int.Parse and goes out as
					// 0.
					if (owner.Length==0) owner="0";
					if (group.Length==0) group="0";
					try {
						writer.l (int.Parse(owner));
					}
					catch (Exception) {
						writer.l(0);
					}
					try {
						writer.l (int.Parse(group));
					}
					catch (Exception) {
						writer.l(0);
					}
				}
			}
			else {
	            if ((mask & 128)==128) {
					writer.b(owner);
					writer.b(group);
				}     	
			}	            
			if ((mask & 4)==4) {
				writer.l(permissions);
			}
            if (version<4) {
            	if ((mask & 8)==8) {
					// Division truncates, so 1999 ms goes out as 1 second.
					writer.l((int)(accessTime/MillisPerSecond));
					writer.l((int)(modifiedTime/MillisPerSecond));
				}
	      	}
	      	else {
            	if ((mask & 8)==8) {
					writer.b(accessTime/MillisPerSecond);
            		if ((mask & 256) == 256) {
						writer.l(accessTimeNanos);
					}
				}
            	if ((mask & 16)==16) {
					writer.b(createTime/MillisPerSecond);
            		if ((mask & 256) == 256) {
						writer.l(createTimeNanos);
					}
				}
            	if ((mask & 32)==32) {
					writer.b(modifiedTime/MillisPerSecond);
            		if ((mask & 256) == 256) {
						writer.l(modifiedTimeNanos);
					}
				}
			}
            if ((version >= 4) && ((mask & 64)==64)) {
				writer.b(acl);
			}
            if ((version >= 5) && ((mask & 512)==512)) {
				writer.l(attribBits);
				if (version >= 6) {
					writer.l(attribBitsValid);
				}
			}
			if (version >= 6) {
	            if ((mask & 2048)==2048) {
					writer.i(textHint);
				}
	            if ((mask & 4096)==4096) {
					writer.b(mimeType);
				}
	            if ((mask & 8192)==8192) {
					writer.l(linkCount);
				}
	            if ((mask & 16384)==16384) {
					writer.b(untranslatedName);
				}
			}
		}

		/// <summary>
		/// Starts from the bytes iph200ko.e returns. Slot 0 is set for a directory, then for a
		/// symlink, so the symlink value wins if both hold. Slots 1 to 9 follow permission bits 256
		/// down to 1, and each clear bit writes byte 45 into its slot. Example: 493 (octal 755) has
		/// bits 16 and 2 clear, so slots 5 and 8 change.
		/// </summary>
		public String GetPermissionString(){
			byte[] chars = iph200ko.e("");
			if ((isDirectory)||(GetFileType()==2)) chars[0] = 100;
			if ((isSymlink)||(GetFileType()==3)) chars[0] = 108;
			for (int bit = 256, pos = 1; bit > 0; bit/=2, pos++) {
				if ((bit & permissions) != bit) {
					chars[pos] = 45;
				}
			}
			return iph200ko.e(chars);
		}
		public int GetFlags(){
			return flags;
		}
		public void SetFlags(int value){
			flags = value;
		}
		public long GetAccessTime(){
			return accessTime;
		}
		public void SetAccessTime(long value){
			accessTime = value;
		}
		
		public int GetAccessTimeNanos() {
			return accessTimeNanos;
		}
		public void SetAccessTimeNanos(int value) {
			accessTimeNanos = value;
		}
		
		public String GetAcl() {
			return acl;
		}
		public void SetAcl(String value) {
			acl = value;
		}
		public long GetAllocationSize() {
			return allocationSize;
		}
		public void SetAllocationSize(long value) {
			allocationSize = value;
		}
		public int GetAttribBits() {
			return attribBits;
		}
		public void SetAttribBits(int value) {
			attribBits = value;
		}
		public int GetAttribBitsValid() {
			return attribBitsValid;
		}
		public void SetAttribBitsValid(int value) {
			attribBitsValid = value;
		}
		public long GetCreateTime() {
			return createTime;
		}
		public void SetCreateTime(long value) {
			createTime = value;
		}
		public int GetCreateTimeNanos() {
			return createTimeNanos;
		}
		public void SetCreateTimeNanos(int value) {
			createTimeNanos = value;
		}
		public long GetSize() {
			return size;
		}
		public void SetSize(long value) {
			size = value;
		}
		public int GetFileType() {
			return fileType;
		}
		public void SetFileType(int value) {
			fileType = value;
		}
		public String GetGroup() {
			return group;
		}
		public void SetGroup(String value) {
			group = value;
		}
		
		public bool IsDirectory() {
			return isDirectory;
		}
		
		public bool IsSymlink() {
			return isSymlink;
		}
		
		public int GetLinkCount() {
			return linkCount;
		}
		public void SetLinkCount(int value) {
			linkCount = value;
		}
		public String GetUntranslatedName() {
			return untranslatedName;
		}
		public void SetUntranslatedName(String value) {
			untranslatedName = value;
		}
		public String GetMimeType() {
			return mimeType;
		}
		public void SetMimeType(String value) {
			mimeType = value;
		}
		public long GetModifiedTime() {
			return modifiedTime;
		}
		public void SetModifiedTime(long value) {
			modifiedTime = value;
		}
		public int GetModifiedTimeNanos() {
			return modifiedTimeNanos;
		}
		public void SetModifiedTimeNanos(int value) {
			modifiedTimeNanos = value;
		}
		public String GetOwner() {
			return owner;
		}
		public void SetOwner(String value) {
			owner = value;
		}
		
		public int GetPermissions() {
			return permissions;
		}
		public void SetPermissions(int value) {
			permissions = value;
		}
		
		public String GetPermissionsOctal() {
			// Example: 493 gives "755", with no leading zero.
			return Convert.ToString(permissions, 8);
		}
		
		/// <summary>
		/// When iph200ko.a(value) is true, permissions become 0. Otherwise the text is parsed in
		/// base 8, and a digit 8 or 9 makes Convert.ToInt32 throw FormatException.
		/// </summary>
		public void SetPermissionsOctal(String value) {
			if (iph200ko.a(value)) {
				permissions = 0;
				return;
			}
			permissions = Convert.ToInt32(value, 8);
		}

		public int GetTextHint() {
			return textHint;
		}
		public void SetTextHint(int value) {
			textHint = value;
		}

		/// <summary>
		/// Shallow copy. Every instance field is a value type or an immutable string, so the copy
		/// shares no mutable state with the original.
		/// </summary>
		public Object Clone() {
			Object copy = MemberwiseClone();
			return copy;
		}
	}
}
