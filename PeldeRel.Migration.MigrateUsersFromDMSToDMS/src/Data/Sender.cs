/*
 * In-memory form of one sender letterhead row. SenderController uses it both for rows read from
 * u_dok_absender and for the parameters of the MERGE that writes them. It holds no logic, and
 * every property is settable.
 */
using System;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
   public sealed class Sender
   {
      /// <summary>
      /// Before writing, SenderController replaces this with a number after the destination's
      /// current maximum, so the id read from the source is not kept.
      /// </summary>
      public int Id
      {
         get;
         set;
      }

      /// <summary>
      /// The match key when merging: a destination row with the same description is updated instead
      /// of a new row being added.
      /// </summary>
      public String Description
      {
         get;
         set;
      }

      public String Title
      {
         get;
         set;
      }

      public String Office1
      {
         get;
         set;
      }

      public String Office2
      {
         get;
         set;
      }

      public String Street
      {
         get;
         set;
      }

      public String Postcode
      {
         get;
         set;
      }

      public String City
      {
         get;
         set;
      }

      public String PhoneNumber
      {
         get;
         set;
      }

      public String Fax
      {
         get;
         set;
      }

      public String MobilPhoneNumber
      {
         get;
         set;
      }

      public String Subscriber
      {
         get;
         set;
      }

      public String Email
      {
         get;
         set;
      }

      public Uri Url
      {
         get;
         set;
      }

      public Boolean Default
      {
         get;
         set;
      }
   }
}
