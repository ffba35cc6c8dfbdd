/* Stand-in for MAPI32.DLL's MAPISendMail: the mail program is a host these machines lack. It does
 * with the message what a mail program does, short of sending it: it checks that each attachment
 * can be opened and prints the subject, the body and the attachments to standard output. */
#include <stdio.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

typedef unsigned int ULONG; /* 32 bits on 64-bit Linux, as the C# int fields */

typedef struct {
	ULONG ulReserved;
	ULONG flFlags;
	ULONG nPosition;
	char *lpszPathName;
	char *lpszFileName;
	void *lpFileType;
} MapiFileDesc;

typedef struct {
	ULONG ulReserved;
	char *lpszSubject;
	char *lpszNoteText;
	char *lpszMessageType;
	char *lpszDateReceived;
	char *lpszConversationID;
	ULONG flFlags;
	void *lpOriginator;
	ULONG nRecipCount;
	void *lpRecips;
	ULONG nFileCount;
	MapiFileDesc *lpFiles;
} MapiMessage;

ULONG MAPISendMail(void *lhSession, void *ulUIParam, MapiMessage *lpMessage, ULONG flFlags, ULONG ulReserved)
{
	ULONG i;
	(void)lhSession; (void)ulUIParam; (void)flFlags; (void)ulReserved;
	for (i = 0; i < lpMessage->nFileCount; i++) {
		FILE *file = fopen(lpMessage->lpFiles[i].lpszPathName, "rb");
		if (file == NULL)
			return MAPI_E_ATTACHMENT_NOT_FOUND;
		fclose(file);
	}
	printf("Subject: %s\n%s\n", lpMessage->lpszSubject ? lpMessage->lpszSubject : "",
		lpMessage->lpszNoteText ? lpMessage->lpszNoteText : "");
	for (i = 0; i < lpMessage->nFileCount; i++)
		printf("Attachment: %s (%s)\n", lpMessage->lpFiles[i].lpszPathName, lpMessage->lpFiles[i].lpszFileName);
	fflush(stdout);
	return SUCCESS_SUCCESS;
}
