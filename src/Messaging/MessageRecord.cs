/*
 * Holds one message as an id, a phone number and its text, set either through the three-argument
 * constructor or through the properties.
 */
namespace Messaging
{
    // запись сообщения
    class MessageRecord
    {
        int recordId;
        string phoneNumber;
        string messageText;

        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }
        public string MessageText
        {
            get { return messageText; }
            set { messageText = value; }
        }

        public MessageRecord()
        {
        }
        /// <summary>
        /// Assigns through the properties, which store the values directly in the fields.
        /// </summary>
        public MessageRecord(int id, string phone, 
            string text) 
        {
            RecordId = id;
            PhoneNumber = phone;
            MessageText = text;
        }
    }
}
