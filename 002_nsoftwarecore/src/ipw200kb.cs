/*
 * Runs an SMTP client session. Each public action goes through i(), which allows one action at a
 * time, connects when needed, runs the exchange and disconnects afterwards if no connection
 * existed at the start. A send builds the header block in d(bool), then SendMessage issues the
 * envelope verb, RCPT and DATA through a(). a() checks each server reply, or, while queueStream is
 * open, writes the command lines into a queue file instead. n() writes such a queue file, and m()
 * later replays the queued files of a directory over one connection, renaming each one as it goes.
 * Settings are read and written by name through d4, and protocol events reach an ISmtpEvents
 * listener when the owner implements it.
 */
using System;
using System.IO;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core {
    /// <summary>
    /// Holds all message and session settings in private fields; currentAction lets only one
    /// operation run at a time, and 0 means idle.
    /// </summary>
    class ipw200kb : ipw200h0{

        // ipw200kb Methods
        public ipw200kb(object A_0, object A_1)
            :base(A_0, A_1){
            // Only an owner that implements ISmtpEvents receives events; otherwise events stays
            // null and every Fire wrapper at the end does nothing.
            if (A_0 is ISmtpEvents) {
                events = (ISmtpEvents) A_0;
            }
            InitializeState();
        }

        /// <summary>
        /// Returns every field to its initial default by running InitializeState again.
        /// </summary>
        public override void dl() {
            InitializeState();
        }

        /// <summary>
        /// Sets the same values as the field initializers, so a reset through dl() matches a
        /// freshly constructed object; d9 then clears the message fields once more.
        /// </summary>
        private void InitializeState() {
            // ipw200kb Initialize
            currentAction = 0;
            maxHeaderLength = 72;
            useEhlo = true;
            stopOnToErrors = true;
            stopOnCcErrors = true;
            stopOnBccErrors = false;
            from = "";
            replyTo = "";
            subject = "";
            otherHeaders = "";
            messageText = "";
            helloName = "";
            customCommand = "";
            user = "";
            password = "";
            returnPath = "";
            queueStream = null;
            keepQueue = false;
            messageBytes = ipw200pw.bie;
            returnReceiptTo = "";
            dispositionNotificationTo = "";
            priority = 0;
            importance = 0;
            sensitivity = 0;
            messageDate = "*";
            generatedDate = "";
            messageId = "*";
            generatedMessageId = "";
            allowEmptyTo = false;
            recipients = new nsoftware.core.j2cs.ipw200g();
            parsedHeaders = new nsoftware.core.j2cs.ipw200g();
            headersString = "";
            foldHeaders = true;
            sendRset = true;
            authorizationIdentity = "";
            messageIdAlgorithm = "SHA1";
            
            i(ipw200pw.f);
            // Any ipw200p1 thrown by these two setter calls is ignored, so initialization still
            // completes.
            try {
                ek(4096); // FProcessBufferSize
                af(25); // FRemotePort
            }
            catch (ipw200p1) {
            }
            d9();

            byx = 25;
        }


        public override void e8(int A_0){
            if (A_0 == 6) {
                // Timeout has expired.
                bqf = true;
            }
            base.e8(A_0);
            
        }

        /// <summary>
        /// Handles named configuration settings. When A_0.c() is true, the named value is returned
        /// as text; otherwise the value carried by A_0 is stored and an empty string is returned.
        /// Names not listed here fall through to base.d4.
        /// </summary>
        protected internal override string d4(ipw200px A_0){
            
            if (A_0.a("KeepQueue")) {
                if (A_0.c()) {
                    return keepQueue ? "True" : "False";
                } 
                else {
                    keepQueue = A_0.g();
                }
            }
            else if (A_0.a("MaxHeaderLength")) {
                if (A_0.c()) {
                    return (an()).ToString()??"";
                } 
                else {
                    // Goes through m(int), so a negative length is stored as 0.
                    m(A_0.h());
                }
            }
            else if (A_0.a("AllowEmptyTo")) {
                if (A_0.c()) {
                    return am()?"True":"False";
                } 
                else {
                    e(A_0.g());
                }
            }
            else if (A_0.a("Hello")) {
                if (A_0.c()) {
                    return al() ?? "";
                } 
                else {
                    ad(A_0.e());
                }
            }
            else if (A_0.a("StopOnBccErrors")) {
                if (A_0.c()) {
                    return stopOnBccErrors?"True":"False";
                } 
                else {
                    stopOnBccErrors = A_0.g();
                }
            }
            else if (A_0.a("StopOnToErrors")) {
                if (A_0.c()) {
                    return stopOnToErrors?"True":"False";
                } 
                else {
                    stopOnToErrors = A_0.g();
                }
            }
            else if (A_0.a("StopOnCcErrors")) {
                if (A_0.c()) {
                    return stopOnCcErrors?"True":"False";
                } 
                else {
                    stopOnCcErrors = A_0.g();
                }
            }
            else if (A_0.a("OtherHeaders")) {
                if (A_0.c()) {
                    return ea();
                }
                else {
                    ab(A_0.f());
                }
            }
            else if (A_0.a("ReturnPath")) {
                if (A_0.c()) {
                    return ag();
                } 
                else {
                    x(A_0.f());
                }
            }
            else if (A_0.a("FoldHeaders")) {
                if (A_0.c()) {
                    return foldHeaders?"True":"False";
                } 
                else {
                    foldHeaders = A_0.g();
                }
            }
            else if (A_0.a("AuthorizationIdentity")) {
                if (A_0.c()) {
                    return authorizationIdentity ?? "";
                } 
                else {
                    authorizationIdentity = A_0.e();
                }
            }
            else if (A_0.a("MessageIdAlgorithm")) {
                if (A_0.c()) {
                    return messageIdAlgorithm;
                } 
                else {
                    messageIdAlgorithm = A_0.e();
                }
            }
            else if (A_0.a("SendRSET")) {
                if (A_0.c()) {
                    return sendRset?"True":"False";
                } 
                else {
                    sendRset = A_0.g();
                }
            }
            else {
                // MessageHeadersString and TransferText can only be read; an attempt to set them
                // goes to base.d4 like an unknown name.
                if (A_0.a("MessageHeadersString") && A_0.c()) {
                    // w() rebuilds the headers with d(false), so reading this value never creates
                    // a new Date or Message-Id.
                    return w();
                }
                if (A_0.a("TransferText") && A_0.c()) {
                    // bwj holds the last data chunk reported through c8.
                    return ipw200pz.f(bwj);
                }
                return base.d4(A_0);
            }
            return "";
        }
        /// <summary>
        /// Action 1 connects; i counts action 1 as already connected, so the connection stays open
        /// afterwards.
        /// </summary>
        public void q() {
            i(1);
        }
        /// <summary>
        /// Action 2 disconnects.
        /// </summary>
        public override void fa() {
            i(2);
        }
        /// <summary>
        /// Replaces the whole recipient list with A_0 as its only entry, then runs action 5, which
        /// sends EXPN with ad() and raises Expand for each qualifying 2xx reply line.
        /// </summary>
        public void l(string A_0) {
            recipients.Clear();
            recipients.Add(new ipw200is("",A_0,"",0));
            i(5);
        }
        /// <summary>
        /// Sends every file in directory A_0 that the ipw200kc filter matches, all over one
        /// connection. If nothing matches, the method returns before connecting. The finally block
        /// always disconnects and calls f0, so a failure in one file stops the files after it from
        /// being sent in this call.
        /// </summary>
        public void m(string A_0) {
            nsoftware.core.j2cs.ipw200e queueDir;
            queueDir = new nsoftware.core.j2cs.ipw200e(A_0);
            A_0 = queueDir.j();
            if (queueDir.e() == false) {
              string message;
              message = "Could not find QueueDir \"" + A_0 + "\".";
              // A missing directory raises error 202 before any connection is attempted.
              throw new ipw200p1(202, message);
            }
            string[] files;
            files = queueDir.a(new ipw200kc());
            if (files.Length == 0) {
                return;
            }

            try {
                ConnectToServer();
                for (int index = 0; index < files.Length; index++) {
                    SendQueuedFile(A_0,files[index]);
                }
            } finally {
                DisconnectFromServer();
                f0();
            }
        }
        /// <summary>
        /// Replays one queue file. The file is first renamed to .sending, its command lines are
        /// sent up to and including DATA, and the rest is streamed as message data. The finally
        /// block then renames it to .sent when KeepQueue is on, deletes it otherwise, or renames it
        /// to .failed when sending did not finish. If the first rename fails, file still names the
        /// original, and that file is renamed to .failed.
        /// </summary>
        private void SendQueuedFile(string A_0,string A_1) {
            e0();
            nsoftware.core.j2cs.ipw200e file = null;
            nsoftware.core.j2cs.ipw200a reader = null;
            // Appends ipw200e.a() to the directory when it is missing, so that fullPath can be
            // built by plain concatenation.
            if (!A_0.EndsWith(nsoftware.core.j2cs.ipw200e.a())) {
                A_0 = A_0 + nsoftware.core.j2cs.ipw200e.a();
            }
            string fullPath = A_0 + A_1;
            // basePath is the path up to its last '.', the stem used for the .sending, .sent and
            // .failed names; for example q/msg.queued gives q/msg.
            string basePath = ipw200pz.a(fullPath, 0, fullPath.LastIndexOf("."));
            bool sent = false;
            try {
                file = new nsoftware.core.j2cs.ipw200e(fullPath);
                if (!file.a(new nsoftware.core.j2cs.ipw200e(basePath + ".sending"))) {
                    throw new ipw200p1(306,"Could not create file \"" + basePath + ".sending\".");
                }
                
                file = new nsoftware.core.j2cs.ipw200e(basePath + ".sending");
                reader = new nsoftware.core.j2cs.ipw200a(file.j(), "r");

                // RSET clears any leftover transaction on the shared connection before this file
                // is replayed; it is skipped when SendRSET is off.
                if (sendRset) {
                    p("RSET");
                }

                string line = "";
                // Each replayed line goes through p, so its reply is checked. A rejection throws,
                // including a refused RCPT, and the StopOn flags are not applied. The loop ends at
                // DATA or at the first empty line.
                while ((line = reader.b()).Length > 0) {
                    p(line);
                    if (line.Equals("DATA")) {
                        break;
                    }
                }

                //Send mail one read buffer at a time.
                byte[] buffer = new byte[eq() == 0 ? 65536 : eq()];
                // The buffer is eq() bytes, or 65536 when eq() is 0. The rest of the file is
                // copied as it is, and it already holds the message data and the closing '.' line
                // that SendMessage wrote while queuing.
                int count = 0;

                // de(0) and df(0) bracket the copy with the StartTransfer and EndTransfer events.
                de(0);
                while ((count = reader.a(buffer,0,buffer.Length)) > 0) {
                    b(buffer,0,count,2);
                }
                df(0);
                
                // Reads the server's reply to the completed data without issuing a new command,
                // like the greeting read in ConnectToServer. sent becomes true only after that
                // reply is accepted.
                p(null);
                sent = true;
                return;
            } catch (System.IO.IOException) {
                throw new ipw200p1(305,"Could not read file.");
            } finally {
                try {
                    if (reader != null) {
                        reader.a();
                    }
                } catch (System.IO.IOException) {
                }
                if (sent) {
                    if (keepQueue) {
                        if (!file.a(new nsoftware.core.j2cs.ipw200e(basePath + ".sent"))) {
                            throw new ipw200p1(306,"Could not create file \"" + basePath + ".sent\".");
                        }
                    } else {
                        if (!file.f()) {
                            throw new ipw200p1(304,"Could not delete file \"" + basePath + ".sending\".");
                        }
                    }
                } else {
                    if (!file.a(new nsoftware.core.j2cs.ipw200e(basePath + ".failed"))) {
                        throw new ipw200p1(306,"Could not create file \"" + basePath + ".failed\".");
                    }
                }
            }
        }
        /// <summary>
        /// Queues the current message instead of sending it. While queueStream is open, d6() runs
        /// action 3 without connecting, and a() writes each command line into the file. The file is
        /// then renamed to a .queued name; when a rename fails it tries basePath_0, basePath_1 and
        /// so on up to suffix 9999. For example msg.tmp tries msg.queued, then msg_0.queued. If no
        /// rename succeeds, no error is raised.
        /// </summary>
        public string n(string A_0) {
            nsoftware.core.j2cs.ipw200e file = null;
            
            file = nsoftware.core.j2cs.ipw200e.a(A_0);
            string path = file.j();
            try {
                // CloseQueueFile runs in finally, so the stream is released and queueStream reset
                // to null even when building the message fails; the rename runs only if d6
                // returned normally.
                OpenQueueFile(path);
                d6();
            } finally {
                CloseQueueFile();
            }
            string basePath = ipw200pz.a(path, 0, path.LastIndexOf("."));
            int suffix = 0;
            while (!file.a(new nsoftware.core.j2cs.ipw200e(basePath + ".queued")) && suffix < 10000) {
                basePath = ipw200pz.a(path,0,path.LastIndexOf(".")) + "_" + suffix++;
            }
            return file.j();
        }
    
        /// <summary>
        /// Action 4 clears the message fields through d9 and leaves the connection alone.
        /// </summary>
        public void r() {
            i(4);
        }
        /// <summary>
        /// Action 3 sends with the MAIL verb; SendByAction maps each send code to its verb.
        /// </summary>
        public virtual void d6() {
            i(3);
        }
        /// <summary>
        /// Action 7 sends with SAML.
        /// </summary>
        public void s() {
            i(7);
        }
        /// <summary>
        /// Action 9 sends with SEND.
        /// </summary>
        public void t() {
            i(9);
        }
        /// <summary>
        /// Action 8 sends with SOML.
        /// </summary>
        public void u() {
            i(8);
        }
        /// <summary>
        /// Works like l(string) but runs action 6: VRFY is sent, and the recipient list is then
        /// replaced by the server's reply line as its single entry.
        /// </summary>
        public void o(string A_0) {
            recipients.Clear();
            recipients.Add(new ipw200is("",A_0,"",0));
            i(6);
        }

        public void b(nsoftware.core.j2cs.ipw200r A_0){
            d(A_0);
            if (byu != null) {
                byv = "";
            }
        }

        /// <summary>
        /// Writes A_0 followed by CRLF through o and traces it, then traces byt once, without the
        /// reply checks that a() applies.
        /// </summary>
        private void SendRaw(string A_0) {
            ed(0, A_0);
            o(A_0, "\r\n");
            ed(1, byt);
        }
        /// <summary>
        /// Sends a command on the connection and checks its reply; a null command skips the trace
        /// of the sent line.
        /// </summary>
        internal void p(string A_0) {
            a(A_0, null);
        }
        /// <summary>
        /// With a stream in A_1, the command and CRLF are written to it and no reply is read;
        /// queued messages are recorded this way. Otherwise the command goes to the server and the
        /// loop examines each reply line in byt. A 1xx line, or a 2xx line whose fourth character
        /// is '-', calls fc() and loops again. A final 2xx line or any 3xx line returns. Anything
        /// else, including an empty line, throws error 161.
        /// </summary>
        internal void a(string A_0, nsoftware.core.j2cs.ipw200r A_1) {
          if (A_0 != null) {
            ed(0, A_0);
          }
          if (A_1 != null) {
            try {
              // An IOException while writing the queue stream is reported as error 304.
              A_1.f8(nsoftware.core.ipw200pz.h(A_0 + "\r\n"));
            } catch (System.IO.IOException e) {
                throw new nsoftware.core.ipw200p1(304, e.Message);
            }
        
          }
          else {
            o(A_0, "\r\n");
            bool failed = false;
            while (true) {
              ed(1, byt);
              int length = byt.Length;
              if (length > 0) {
                char code = byt[0];
                switch (code) {
                  case '1':
                    break;
                  case '2':
                    // For example '250-PIPELINING' continues the loop while '250 OK' returns; a
                    // 2xx line of three characters or fewer returns at once.
                    if (length > 3) {
                      // During action 5 (expand), each 2xx line longer than three characters is
                      // passed to ai, which raises Expand once per such line.
                      if (currentAction == 5) {
                        ai(nsoftware.core.ipw200pz.a(byt, 4));
                      }
                      if (byt[3] == '-') break;
                    }
                    return;
                  // A 3xx reply returns to the caller, which lets multi-step exchanges such as
                  // AUTH and DATA continue with their next line.
                  case '3':
                    return;
                  default:
                    failed = true;
                    break;
                }
              }
              else {
                failed = true;
              }
              
              if (failed) {
                throw new nsoftware.core.ipw200p1(161, "SMTP protocol error. " + byt + ".");
              }
              
              fc();
            }
          }
        }
        /// <summary>
        /// When UseEhlo is on, any exception from EHLO falls back to HELO with the same name,
        /// including the 161 error that a() raises for a rejection.
        /// </summary>
        private void SayHello(string A_0) {
            if (useEhlo) {
                try {
                    // Try ESMTP first.
                    p("EHLO "+A_0);
                } catch (Exception) {
                    // If ESMTP failed, try SMTP.
                    p("HELO "+A_0);
                }
            } else {
                p("HELO "+A_0);
            }
        }
        private string ExtractAddress(string A_0) {
            int start = A_0.IndexOf('<') + 1;
            int end = A_0.IndexOf('>');
            if (end == (-1)) {
                end = A_0.Length;
            }
            if (end - start > 256) {
                end = start + 256;
            }
            return ipw200pz.a(A_0,start,end);
        }
        /// <summary>
        /// Builds a fresh list on each call through ipw200jx.c, so assigning the result replaces
        /// parsedHeaders rather than adding to it.
        /// </summary>
        private nsoftware.core.j2cs.ipw200g ParseHeaders(string A_0) {
            nsoftware.core.j2cs.ipw200g headers = new nsoftware.core.j2cs.ipw200g();
            nsoftware.core.ipw200jx.c(headers,A_0);
            return headers;
        }
        /// <summary>
        /// Both accessors rebuild the headers with d(false), so they reflect the current settings
        /// but reuse any Date and Message-Id generated earlier instead of creating new ones.
        /// </summary>
        public nsoftware.core.j2cs.ipw200g v() {
            d(false);
            return parsedHeaders;
        }
        public string w() {
            d(false);
            return headersString;
        }
        /// <summary>
        /// With foldHeaders off, the line limit is int.MaxValue. A_2 selects the o.a overload that
        /// receives the name and value separately rather than as one joined string.
        /// </summary>
        private string FormatHeader(string A_0,string A_1,bool A_2){
            int lineLength = foldHeaders?maxHeaderLength:int.MaxValue;
            if (A_2) {
                return ((ipw200pw)this).o.a(A_0,A_1,lineLength);
            } else {
                return ((ipw200pw)this).o.a(A_0+A_1,lineLength);
            }
        }
        /// <summary>
        /// Chooses the algorithm code from MessageIdAlgorithm: md5 and sha256 are matched through
        /// ipw200pz.c, and anything else, including the default SHA1, keeps 7. The result is
        /// wrapped in angle brackets.
        /// </summary>
        private string GenerateMessageId() {
            int algorithm = 7;
            if (ipw200pz.c("md5",messageIdAlgorithm)) {
                algorithm = 6;
            } else if (ipw200pz.c("sha256",messageIdAlgorithm)) {
                algorithm = 15;
            }
            return "<" + ipw200fi.a(ipw200fi.a(this,algorithm),from) + ">";
        }
        /// <summary>
        /// Builds headersString and parsedHeaders from the current fields in a fixed order: To,
        /// From, Content-Type, Subject, Reply-To, Date, Message-Id, Cc, the receipt headers,
        /// Priority, Importance, Sensitivity, and finally OtherHeaders. A_0 true generates a new
        /// automatic Date and Message-Id. False reuses the last generated values, or omits them if
        /// none exist yet. No Bcc header is written.
        /// </summary>
        public void d(bool A_0) {
            // OtherHeaders that begin with CRLF are taken as a complete raw header block:
            // everything after those two characters becomes the header string, and no other header
            // is generated.
            if (ea().StartsWith("\r\n")) {
                //message is raw; don't construct headers.
                headersString = ipw200pz.a(ea(),2);
                parsedHeaders = ParseHeaders(headersString);
                return;
            }
            nsoftware.core.j2cs.ipw200q builder = new nsoftware.core.j2cs.ipw200q();
            string to = ad();
            if (to.Length > 0) {
                builder.a(FormatHeader("To: ",to,true) + "\r\n");
            }
            if (from.Length > 0) {
                builder.a(FormatHeader("From: ",from,true) + "\r\n");
            }
            if (((ipw200pw)this).o.e().Length > 0) {
                // Content-Type is added only when a charset is set and OtherHeaders has no
                // 'content-type:' at the start of a line. For 'X-A: 1\r\nContent-Type: x' the
                // index 8 equals LastIndexOf(CRLF)+2, so nothing is added. For 'X-Note:
                // content-type: x', LastIndexOf gives -1, and -1+2=1 differs from 8, so the header
                // is added. An index of 0 also adds nothing.
                int contentTypeIndex = ea().ToLower().IndexOf("content-type:");
                if (contentTypeIndex == (-1) || (contentTypeIndex > 0 && ea().LastIndexOf("\r\n",contentTypeIndex) + 2 != contentTypeIndex)) {
                    builder.a(FormatHeader("Content-Type: ","text/plain; charset="+((ipw200pw)this).o.e(),false) + "\r\n");
                }
            }
            if (subject.Length > 0) {
                builder.a(FormatHeader("Subject: ",subject,true) + "\r\n");
            }
            if (replyTo.Length > 0) {
                builder.a(FormatHeader("Reply-To: ",replyTo,true) + "\r\n");
            }
            string date = "";
            // '*' means automatic, and with A_0 true a new date comes from ipw200fh.b(). Any other
            // value is used as given, and an empty value leaves out the Date header.
            if (messageDate.Equals("*")) {
                if (A_0) {
                    generatedDate = ipw200fh.b();
                }
                if (generatedDate.Length > 0) {
                    date = generatedDate;
                }
            } else {
                date = messageDate;
            }
            if (date.Length > 0) {
                builder.a(FormatHeader("Date: ",date,false) + "\r\n");
            }
            string id = "";
            if (messageId.Equals("*")) {
                if (A_0) {
                    generatedMessageId = GenerateMessageId();
                }
                if (generatedMessageId.Length > 0) {
                    id = generatedMessageId;
                }
            } else {
                id = messageId;
            }
            if (id.Length > 0) {
                builder.a(FormatHeader("Message-Id: ",id,false) + "\r\n");
            }
            string cc = ae();
            if (cc.Length > 0) {
                builder.a(FormatHeader("Cc: ",cc,true) + "\r\n");
            }
            if (returnReceiptTo.Length > 0) {
                // Return-Receipt-To and Disposition-Notification-To are written as they are,
                // without folding.
                builder.a("Return-Receipt-To: "+returnReceiptTo + "\r\n");
            }
            if (dispositionNotificationTo.Length > 0) {
                builder.a("Disposition-Notification-To: "+dispositionNotificationTo + "\r\n");
            }
            // Priority, Importance and Sensitivity each write a header only for codes 1 to 3; 0,
            // the reset value, and any other number add nothing.
            switch (priority) {
                case 1:
                // Normal
                builder.a("Priority: Normal\r\n");
                break;
                case 2:
                // Urgent
                builder.a("Priority: Urgent\r\n");
                break;
                case 3:
                // Non-Urgent
                builder.a("Priority: Non-Urgent\r\n");
                break;
            }
            
            switch (importance) {
                case 1:
                // High
                builder.a("Importance: High\r\n");
                break;
                case 2:
                // Normal
                builder.a("Importance: Normal\r\n");
                break;
                case 3:
                // Low
                builder.a("Importance: Low\r\n");
                break;
            }
            
            switch (sensitivity) {
                case 1:
                // Personal
                builder.a("Sensitivity: Personal\r\n");
                break;
                case 2:
                // Private
                builder.a("Sensitivity: Private\r\n");
                break;
                case 3:
                // Company-Confidential
                builder.a("Sensitivity: Company-Confidential\r\n");
                break;
            }
            // OtherHeaders are appended verbatim at the end, and no CRLF is added to them here.
            if (ea().Length > 0) {
                builder.a(ea());
            }
            headersString = builder.c();
            parsedHeaders = ParseHeaders(headersString);
        }
        /// <summary>
        /// A_0 is the envelope verb. From is required, and so is at least one recipient with d() ==
        /// 0 unless AllowEmptyTo is set; both checks run before anything is sent. Every command
        /// passes through a() with queueStream, so the same code either talks to the server or
        /// writes a queue file.
        /// </summary>
        private void SendMessage(string A_0) {
            if (from.Length == 0) {
                throw new ipw200p1(164,"Please specify a sender (From).");
            }
            bool hasTo = false;
            for (int index = 0; index < recipients.ad(); index++) {
                if (j(index).d() == 0) {
                    hasTo = true;
                    break;
                }
            }
            if (!hasTo && !allowEmptyTo) {
                throw new ipw200p1(165,"Please specify a recepient (To).");
            }

            // RSET is sent only on a live connection; a queued message gets its RSET when it is
            // replayed.
            if (queueStream == null && sendRset) {
                p("RSET");
            }
            // The envelope sender is ReturnPath when it is set and From otherwise, reduced to the
            // bare address by ExtractAddress.
            a(A_0 + " FROM:<" + ExtractAddress(returnPath.Length > 0 ? returnPath : from) + ">",queueStream);
            for (int index = 0; index < recipients.ad(); index++) {
                ipw200is recipient = j(index);
                // Recipients with an empty address are skipped; recipient.c(), when non-empty, is
                // appended after a space as extra RCPT text.
                if (recipient.b().Length != 0) {
                    try {
                        string options = (recipient.c().Length > 0 ? " "+recipient.c() : "");
                        a("RCPT TO:<" + recipient.b() + ">"+options,queueStream);
                    } catch (ipw200p1 error) {
                        // The d() code 0, 1 or 2 selects the StopOnTo, StopOnCc or StopOnBcc flag.
                        // When that flag is off, the error goes to g and the remaining recipients
                        // are still tried; otherwise the send stops. Server rejections are only
                        // seen here when sending live, because a() reads no reply when it writes
                        // to a stream.
                        if ((recipient.d() == 0 && !stopOnToErrors) || (recipient.d() == 1 && !stopOnCcErrors) || (recipient.d() == 2 && !stopOnBccErrors)) {
                            // Intercept event
                            ((ipw200pw)this).g(error);
                        } else {
                            throw error;
                        }
                    }
                }
            }
            a("DATA",queueStream);
            // Headers from w() keep the values that SendByAction just generated, and the added
            // CRLF gives the empty line that separates them from the body.
            b(w()+"\r\n",queueStream);
            byte[] text = ak();
            long attachedLength = cf();
            long totalLength = attachedLength + text.Length;
            // The body stream byu is sent only when cf() reports no attached content and the
            // stream can be read.
            bool sendStream = (attachedLength == 0L) && byu != null && byu.cpz != null && byu.cpz.CanRead;
            if (totalLength != 0L || sendStream) {
                // base.m[0].cir receives the expected total of body text and attached bytes, and
                // base.l is zeroed, before StartTransfer fires.
                base.m[0].cir = totalLength;
                base.l = 0L;
                de(0);
                ipw200p5 encoder = new ipw200p5().a(text);

                a(ipw200p0.a(encoder).c(),2,queueStream);
                if (attachedLength != 0L) {
                    a(byv,2,1,false,queueStream);
                }
                // A failure while reading byu is ignored, so the message is still closed with the
                // terminating lines below.
                if (sendStream) {
                    try {
                        a(byu, 2, 1, false, queueStream);
                    } catch (System.Exception) {
                        //It's ok, user wasn't obligated to send any message body
                    }
                }
                df(0);
            }
            // The CRLF and the lone '.' line end the DATA section; when sending live, a() then
            // waits for the server's final reply.
            b("\r\n",queueStream);
            a(".",queueStream);
        }
        /// <summary>
        /// Generates a new Date and Message-Id with d(true), then maps the action to its verb: 3
        /// MAIL, 7 SAML, 8 SOML, 9 SEND. Any other code builds the headers but sends nothing.
        /// </summary>
        private void SendByAction(int A_0) {
            d(true);
            switch (A_0) {
                case 3:
                SendMessage("MAIL");
                break;
                case 8:
                SendMessage("SOML");
                break;
                case 7:
                SendMessage("SAML");
                break;
                case 9:
                SendMessage("SEND");
                break;
            }
	    }

        /// <summary>
        /// EXPN and VRFY both take the To list as their argument, formatted through o.a with
        /// maxHeaderLength as the line limit.
        /// </summary>
        private void Expand() {
            p(((ipw200pw)this).o.a("EXPN ",ad(),maxHeaderLength));
        }

        private void Verify() {
            p(((ipw200pw)this).o.a("VRFY ",ad(),maxHeaderLength));
            recipients.Clear();
            // The reply line in byt becomes the only recipient, so it can be read back through the
            // recipient accessors.
            recipients.Add(new ipw200is("",byt,"",0));
        }

        /// <summary>
        /// Clears only the per-message fields and the recipients; user, password, helloName, the
        /// StopOn flags, KeepQueue and the other session settings stay as they are.
        /// </summary>
        protected internal virtual void d9(){
            from = "";
            replyTo = "";
            subject = "";
            otherHeaders = "";
            messageText = "";
            byv = "";
            dispositionNotificationTo = "";
            returnReceiptTo = "";
            returnPath = "";
            generatedDate = "";
            generatedMessageId = "";
            messageDate = "*";
            messageId = "*";
            sensitivity = 0;
            importance = 0;
            priority = 0;
            recipients.Clear();
        }

        internal override void eo(){
            bqz = 3;
        }

        /// <summary>
        /// Does nothing when ij() is true. Otherwise it opens the connection, reads the greeting,
        /// says hello and authenticates according to base.k. Any ipw200p1 during this drops the
        /// connection before being rethrown, so no partly set-up session stays open.
        /// </summary>
        private void ConnectToServer() {
            if (!ij()) {
                string hello = helloName;
                // An empty HelloName falls back to ipw200p2.b().
                if (helloName.Length == 0) {
                    hello = ipw200p2.b();
                }

                ed(2, "Connecting to mail server.");
                ft();
                bool greetingRead = false;
                try {
                    // In modes 0 and 2, a greeting and hello exchange happens before @do() only in
                    // mode 2 or on port 25 or 587. Mode 1 calls @do() at once, and mode 3 skips
                    // it. For example, mode 0 on port 465 goes straight to @do() and reads the
                    // greeting afterwards.
                    int sslStartMode = de();
                    switch (sslStartMode) {
                        case 0:
                        case 2:
                            if (sslStartMode == 2 || d3() == 25 || d3() == 587) {
                                p(null); //wait for "220" server greeting
                                greetingRead = true;
                                SayHello(hello);
                                p(""); //wait for "250" ESMTP response
                            }
                            @do();
                            break;
                        case 1:
                            @do();
                            break;
                        case 3:
                            break;
                    }
                    if (!greetingRead) {
                        p(null);
                    }
                    // Hello is sent again after @do() in every mode, even when the exchange above
                    // already sent it once.
                    SayHello(hello);

                    // do this once for all SASL mechanisms
                    ipw200i0 auth = new ipw200i0(null, ((ipw200pw)this).s);
                    auth.g(1);
                    auth.g(false);
                    // base.k selects the mechanism, and any other value sends no AUTH command.
                    // LOGIN is skipped unless both user and password are non-empty, while the
                    // other mechanisms run even with empty credentials.
                    switch (base.k) {
                        case 0:
                            // Login
                            if (user.Length > 0 && password.Length > 0) {
                                p("AUTH LOGIN");
                                auth.a(ipw200pz.h(user));
                                auth.i(2);
                                // Each credential is processed by auth and sent on its own line in
                                // answer to the server's 3xx prompt.
                                p(ipw200pz.f(auth.u()));
                                auth.a(ipw200pz.h(password));
                                auth.i(2);
                                p(ipw200pz.f(auth.u()));
                            }
                            break;
                        case 1:
                            // Cram-MD5
                            p("AUTH CRAM-MD5");
                            // The challenge is the part of the reply after its first space.
                            string challenge = ipw200pz.a(byt, byt.IndexOf(" ") + 1);
                            string response = ipw200pz.f(this.a(ipw200pz.h(challenge),user,password));
                            p(response);
                            break;
                        case 2:
                            // NTLM
                            p("AUTH NTLM " + this.b("NTLM",user,password,d1(),  ""));
                            // The second NTLM line answers the server's reply in byt, taken from
                            // its first space on.
                            p(this.b("NTLM", user, password, d1(), ipw200pz.a(byt, byt.IndexOf(" "))));
                            break;
                        case 6:
                            // Kerberos
                            string spn = db();
                            // A null or empty db() uses SMTP/ followed by d1() as the service
                            // name.
                            if (spn == null || spn.Length == 0) {
                                spn = "SMTP/" + d1();
                            }
                            p("AUTH GSSAPI " + this.b("Kerberos", user, password, spn, ""));
                            p(this.p(ipw200pz.a(byt, byt.IndexOf(" ") + 1), user));
                            break;
                        case 7:
                            // XOAuth2
                            ipw200j5 xoauth;
                            xoauth = new ipw200j5();
                            xoauth.a(1);
                            p("AUTH XOAUTH2 " + xoauth.gw(user, password, authorizationIdentity));
                            // Because a() returns on 3xx replies, a 334 here means the server
                            // answered the token with a challenge. SendRaw sends CRLF to end the
                            // exchange, and error 161 carries the reply details.
                            if (byt.StartsWith("334 ")) {
                                //error occurred, challenge required.
                                string details;
                                details = ipw200pz.a(byt, 4);
                                details = details.Trim();
                                details = ipw200pz.f(ipw200pz.q(details));
                                SendRaw("\r\n");
                                throw new ipw200p1(161,"SMTP protocol error.  Invalid SASL XOAUTH2 credentials. " + details + ".");
                            }
                            break;
                        case 4:
                            // Plain
                            ipw200j4 plain;
                            plain = new ipw200j4();
                            plain.a(1);
                            p("AUTH PLAIN " + plain.gw(user, password, authorizationIdentity));
                            break;
                    }
                } catch (ipw200p1) {
                    // The connection is dropped before rethrowing, so a failed login never leaves
                    // the session connected.
                    DisconnectFromServer();
                    throw;
                }
            }
        }

        /// <summary>
        /// Acts only when ij() is true. QUIT and ep(false) each swallow every exception, so this
        /// method does not throw, and ep(false) still runs when QUIT fails.
        /// </summary>
        private void DisconnectFromServer() {
            if (ij()) {
                try {
                    ed(2, "Forcing disconnection from SMTP server.");
                    p("QUIT");
                } catch (System.Exception) {
                }
                try {
                    ep(false);
                } catch (System.Exception) {
                }
            }
        }

        internal override void e0(){base.e0();}

        /// <summary>
        /// True when no action is running.
        /// </summary>
        public virtual bool d8() {
            return (currentAction == 0);
        }

   
        /// <summary>
        /// Runs one action code at a time. Code 0 interrupts through f5 and skips the busy check;
        /// any other code fails with 166 while another action runs. The busy check and the update
        /// of currentAction share the lock on s with the queue file methods.
        /// </summary>
        protected internal void i(int A_0) {

            if (A_0 == 0) {
                // Interrupt current operation.
                f5();
                return;
            }
            // Initializations
            bool wasConnected;
            lock(((ipw200pw)this).s) {
                if (currentAction != 0) {
                    throw new ipw200p1(166,"Busy performing current action.");
                }
                e0();
                currentAction = A_0;
            }
            // The session is closed afterwards only if ij() was false at the start and the action
            // is not 1. So a standalone send connects, sends and disconnects, while an existing
            // connection is reused and kept.
            wasConnected = (ij() || A_0 == 1);
            
            try {
                switch (A_0) {
                    case 3:
                    case 7:
                    case 8:
                    case 9:
                        // With a queue file open, the send writes to the file and no connection is
                        // made.
                        if (queueStream == null) {
                            ConnectToServer();
                        }
                        SendByAction(A_0);
                    break;
                    case 1:
                        // Connect
                        ConnectToServer();
                    break;
                    case 2:
                        // Disconnect
                        DisconnectFromServer();
                    break;
                    case 4:
                        d9();
                    break;
                    case 5:
                        // Connect
                        ConnectToServer();
                        // Expand
                        Expand();
                    break;
                    case 6:
                        // Connect
                        ConnectToServer();
                        // Verify
                        Verify();
                    break;
                    case 10:
                        // Custom command
                        ConnectToServer();
                        if (customCommand.Length > 0) {
                            p(customCommand);
                        }
                    break;
                }
            } finally {
                // The pending error in p is captured before DisconnectFromServer runs, and error
                // 201 also triggers ep(false). That error is rethrown after currentAction returns
                // to 0, and in that case f0() is not reached.
                ipw200p1 pendingError = ((ipw200pw)this).p;
                if (!wasConnected) {
                    DisconnectFromServer();
                }
                lock(((ipw200pw)this).s) {
                    try {
                        if (pendingError != null) {
                            if (pendingError.a() == 201) {
                                ep(false);
                            }
                            throw pendingError;
                        }
                    } finally {
                        currentAction = 0;
                    }
                }
                f0();
            }
        }

        /// <summary>
        /// Validates the index and fills an empty slot through k before returning the entry.
        /// </summary>
        public ipw200is j(int A_0) {
            k(A_0);
            return (ipw200is)recipients.d(A_0);

        }

    /// <summary>
    /// An index outside 0 to count-1 throws 202; a null slot is replaced by a new empty ipw200is,
    /// so callers never receive null.
    /// </summary>
    internal void k(int A_0) {
      if (A_0 < 0 || A_0 >= recipients.ad()) {
        throw new nsoftware.core.ipw200p1(202, "Invalid MessageRecipientIndex");
      }
      
      if (recipients.d(A_0) == null) {
        recipients.a(new nsoftware.core.ipw200is(), A_0);
      }
    }


    /// <summary>
    /// Returns the live list, so changes made by a caller apply to the next send.
    /// </summary>
    public nsoftware.core.j2cs.ipw200g x() {
        return recipients;
    }
    

        public void q(string A_0) {
            user = A_0 != null ? A_0 : "";
        }

        
        public string y() {
            return user;
        }
        

        public void r(string A_0) {
            password = A_0 != null ? A_0 : "";
        }

        
        public string z() {
            return password;
        }
        

        public string aa() {
            return d1();
        }

        
        /// <summary>
        /// Any ipw200p1 from eh is rethrown unchanged.
        /// </summary>
        public void s(string A_0) {
            try
            {
                eh(A_0);
            }
            catch (ipw200p1 error)
            {
                throw error;
            }
        }
        

        public int ab() {
            return d3();
        }
        

        public void l(int A_0) {
            af(A_0);
        }


        public string ac() {
            return from;
        }
        

        public void t(string A_0) {
            from = A_0 != null ? A_0 : "";
        }
        

        /// <summary>
        /// u, v and w set the recipients of type 0, 1 and 2 through ipw200k2.a, and ad, ae and af
        /// read them back; null is treated as empty.
        /// </summary>
        public void u(string A_0) {
            ipw200k2.a(recipients, (A_0 != null ? A_0 : ""), 0);
        }
        

        public string ad() {
            return ipw200k2.a(recipients, 0);
        }
        

        public void v(string A_0) {
            ipw200k2.a(recipients, (A_0 != null ? A_0 : ""), 1);
        }
        

        public string ae() {
            return ipw200k2.a(recipients, 1);
        }
        

        public void w(string A_0) {
            ipw200k2.a(recipients, (A_0 != null ? A_0 : ""), 2);
        }
        

        public string af() {
            return ipw200k2.a(recipients, 2);
        }
        

        public string ag() {
            return returnPath;
        }
        

        /// <summary>
        /// ReturnPath, ReturnReceiptTo and DispositionNotificationTo are all stored after passing
        /// through ipw200pz.t.
        /// </summary>
        public void x(string A_0) {
            returnPath = ipw200pz.t(A_0);
        }
        
        
        public string ah() {
            return replyTo;
        }
        
        
        public void y(string A_0) {
            replyTo = (A_0 != null ? A_0 : "");
        }
        
        
        /// <summary>
        /// Returns the generated date while MessageDate is '*' and one exists; otherwise it returns
        /// the stored value, which may be '*' itself.
        /// </summary>
        public string ai() {
            if (messageDate.Equals("*") && generatedDate.Length > 0) {
                return generatedDate;
            }
            return messageDate;
        }
        
        
        /// <summary>
        /// Stored without a null check; '*' switches back to automatic dates.
        /// </summary>
        public void z(string A_0) {
            messageDate = A_0;
        }

        
        public string aj() {
            return subject;
        }
        
        
        public void aa(string A_0) {
            subject = (A_0 != null ? A_0 : "");
        }
        
        
        public virtual string ea() {
            return otherHeaders;
        }
        

        /// <summary>
        /// Stores OtherHeaders after passing them through ipw200h0.a.
        /// </summary>
        public void ab(string A_0) {
            ac(A_0);
        }
    
        protected internal void ac(string A_0) {
            otherHeaders = nsoftware.core.ipw200h0.a(A_0);
        }

        
        /// <summary>
        /// Encodes messageText on demand with o.f when messageBytes is null; an encoding error
        /// yields the empty array bie instead of throwing.
        /// </summary>
        public byte[] ak() {
            if (messageBytes == null) {
              try{
                messageBytes = ((ipw200pw)this).o.f(messageText);
              }catch(ipw200p1){
                messageBytes = ipw200pw.bie;
              }
            }
            return messageBytes;
        }
        
        
        /// <summary>
        /// Non-null bytes set here take precedence over messageText in both ak and eb until ec is
        /// called; null makes ak encode messageText again.
        /// </summary>
        public void a(byte[] A_0) {
            messageBytes = A_0;
        }

        
        /// <summary>
        /// Decodes messageBytes with the charset from o.e(), falling back to ipw200pz.f when that
        /// fails; messageText is returned only when no bytes are held.
        /// </summary>
        public virtual string eb() {
            string text;
            if (messageBytes != null) {
                try {
                    text = ipw200pz.a(messageBytes, ((ipw200pw)this).o.e());
                } catch (ipw200p1) {
                    text = ipw200pz.f(messageBytes);
                }
            } else {
                return messageText;
            }
            return text;
        }
        
        
        /// <summary>
        /// Nulls messageBytes so that the next ak call encodes the new text.
        /// </summary>
        public virtual void ec(string A_0) {
            messageText = (A_0 != null ? A_0 : "");
            messageBytes = null;
        }
        
        
        public string al() {
            return helloName;
        }
        
        
        public void ad(string A_0) {
            helloName = (A_0 != null ? A_0 : "");
        }
        
        
        public bool am() {
            return allowEmptyTo;
        }
        
        
        public void e(bool A_0) {
            allowEmptyTo = A_0;
        }
        
        
        public int an() {
            return maxHeaderLength;
        }
        
        
        /// <summary>
        /// Zero and negative lengths are both stored as 0.
        /// </summary>
        public void m(int A_0) {
            maxHeaderLength = (A_0 > 0 ? A_0 : 0);
        }
        
        
        /// <summary>
        /// Stores the command and runs action 10 at once: it connects if needed and sends the
        /// command when it is non-empty.
        /// </summary>
        public void ae(string A_0) {
            customCommand = (A_0 != null ? A_0 : "");
            i(10);
        }
        
        
        public bool ao() {
            return useEhlo;
        }
        
        
        public void f(bool A_0) {
            useEhlo = A_0;
        }

        /// <summary>
        /// Closes any earlier queue stream first, then opens A_0 through the layered ipw200v,
        /// ipw200n and ipw200r wrappers; an IOException becomes error 303.
        /// </summary>
        private void OpenQueueFile(string A_0) {
          lock(((ipw200pw)this).s){
            try {
              CloseQueueFile();
              queueStream = nsoftware.core.j2cs.ipw200r.a((System.IO.Stream)new nsoftware.core.j2cs.ipw200n(nsoftware.core.j2cs.ipw200r.a(new nsoftware.core.j2cs.ipw200v(A_0))));
            } catch (System.IO.IOException e) {
                throw new nsoftware.core.ipw200p1(303, e.Message);
            }
          }
        }
        /// <summary>
        /// Errors from closing are ignored, and queueStream is always reset to null, which sends
        /// a() back to the live connection.
        /// </summary>
        private void CloseQueueFile() {
          lock(((ipw200pw)this).s){
            if (queueStream != null) {
              try {
                queueStream.f4();
              } catch (System.IO.IOException ) {
              } finally{
                queueStream = null;
              }
            }
          }
        }

        
        public void n(int A_0) {
            priority = A_0;
        }
        
        
        public int ap() {
            return priority;
        }
        
        
        public void o(int A_0) {
            sensitivity = A_0;
        }
        
        
        public int aq() {
            return sensitivity; 
        }
        
        
        public string ar() {
            return returnReceiptTo;
        }
        
        
        public void af(string A_0) {
            returnReceiptTo = ipw200pz.t(A_0);
        }
        
        
        public int @as() {
            return importance;
        }
        
        
        public void p(int A_0) {
            importance = A_0;
        }
        
        
        public string at() {
            if (messageId.Equals("*") && generatedMessageId.Length > 0) {
                return generatedMessageId;
            }
            return messageId;
        }
        
        
        /// <summary>
        /// Strips every leading '&lt;' and trailing '&gt;' before wrapping the value through
        /// ipw200fi.a with From; for example '&lt;&lt;abc&gt;&gt;' gives start 2 and end 5, leaving
        /// abc. Null, empty and '*' are stored unchanged, and '*' selects automatic IDs.
        /// </summary>
        public void ag(string A_0) {
            if (A_0 != null && A_0.Length > 0 && !A_0.Equals("*")) {
                int start = 0;
				int end = A_0.Length;
				while(start < A_0.Length && A_0[start] == '<'){
					start++;
				}
				
				while(end > start && A_0[end-1] == '>'){
					end--;
				}
				
				A_0 = ipw200pz.a(A_0,start,end);
				A_0 = "<" + ipw200fi.a(A_0,from) + ">";
            }
            messageId = A_0;
        }
        
        
        public string au() {
            return dispositionNotificationTo;
        }
        
        
        public void ah(string A_0) {
            dispositionNotificationTo = ipw200pz.t(A_0);
        }
    
        public override void c9(string A_0,int A_1,string A_2,string A_3) {
            if (events != null) {
                events.FireConnectionStatus(A_0, A_1, A_2);
            }
        }
        /// <summary>
        /// A non-zero result code on connect is reported as error 162 through g; zero only adds a
        /// trail line.
        /// </summary>
        public override void da(int A_0,string A_1) {
            if (A_0 == 0) {
                // Connected Successfully.
                ed(2, "Connected.");
            }else{
                ((ipw200pw)this).g(new ipw200p1(162, "Error communicating with server."));
            }
        }
        /// <summary>
        /// Disconnect results are handled the same way as connect results: non-zero gives error 162
        /// through g.
        /// </summary>
        public override void dh(int A_0,string A_1) {
            if (A_0 == 0) {
                ed(2, "Disconnected.");
            }else{
                ((ipw200pw)this).g(new ipw200p1(162, "Error communicating with server."));
            }
        }
        public override void de(int A_0) {
            if (events != null) {
                events.FireStartTransfer(A_0);
            }
        }
        /// <summary>
        /// Keeps the latest chunk in bwj for the TransferText setting, then raises Transfer with
        /// base.m[A_0].b(A_1).
        /// </summary>
        public override void c8(int A_0,long A_1,byte[] A_2) {
            bwj = A_2;
            if (events != null) {
                events.FireTransfer(A_0, A_1, base.m[A_0].b(A_1));
            }
        }
        public override void df(int A_0) {
            if (events != null) {
                events.FireEndTransfer(A_0);
            }
        }
        public override void FireError(int code,string description) {
            if (events != null) {
                events.FireError(code, description);
            }
        }
        public override void ed(int A_0,string A_1) {
            if (events != null) {
                events.FirePITrail(A_0, A_1);
            }
        }
        public virtual void ai(string A_0) {
            if (events != null) {
                events.FireExpand(A_0);
            }
        }
        protected internal static byte[] buw = ipw200pz.g("220");

        protected internal static byte[] bux = ipw200pz.g("250");

        protected internal static byte[] buy = ipw200pz.g("");

        // The current action being performed.
        private int currentAction;
        private bool stopOnBccErrors;
        // Open queue file while queuing a message.
        private nsoftware.core.j2cs.ipw200r queueStream;
        private bool keepQueue;
        private int priority;
        private int importance;
        private int sensitivity;
        private ISmtpEvents events;
        private bool allowEmptyTo;
        /// <summary>
        /// The line limit for folded headers and for the EXPN and VRFY arguments.
        /// </summary>
        private int maxHeaderLength = 72;
        private bool useEhlo = true;
        private bool stopOnToErrors = true;
        private bool stopOnCcErrors = true;
        private string from = "";
        private string replyTo = "";
        private string subject = "";
        // Other headers to be sent in the message.
        private string otherHeaders = "";
        private string messageText = "";
        private string helloName = "";
        private string customCommand = "";
        private string user = "";
        private string password = "";
        private string returnPath = "";
        /// <summary>
        /// null means ak() must encode the body again from messageText.
        /// </summary>
        private byte[] messageBytes = ipw200pw.bie; 
        private string returnReceiptTo = "";
        private string dispositionNotificationTo = "";
        /// <summary>
        /// '*' means the Date header is generated at send time; generatedDate keeps the last
        /// generated value.
        /// </summary>
        private string messageDate = "*";
        private string generatedDate = "";
        /// <summary>
        /// '*' means the Message-Id is generated at send time; generatedMessageId keeps the last
        /// generated value.
        /// </summary>
        private string messageId = "*";
        private string generatedMessageId = "";
        // A list of recipient adresses.
        private nsoftware.core.j2cs.ipw200g recipients = new nsoftware.core.j2cs.ipw200g();
        private nsoftware.core.j2cs.ipw200g parsedHeaders = new nsoftware.core.j2cs.ipw200g();
        private string headersString = "";
        private bool foldHeaders = true;
        private bool sendRset = true;
        private string authorizationIdentity = "";
        private string messageIdAlgorithm = "SHA1";
        /// <summary>
        /// The last transfer chunk, readable only through the TransferText setting.
        /// </summary>
        protected internal byte[] bwj = ipw200pw.bie;
    }
}
