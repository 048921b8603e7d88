/*
 * Holds one address book entry in public, mutable fields; the constructor copies its arguments
 * straight into them and stores the id in Code.
 */
namespace ShoutConfigurator
{
    public class Address
    {
        public int Code;
        public string Name;
        public string PhoneNumber;
        public string Email;
        public string Location;

        public Address(int id, string name, string phoneNumber, string email, string location)
        {
            Code = id;
            Name = name;
            PhoneNumber = phoneNumber;
            Email = email;
            Location = location;
        }
    }
}
