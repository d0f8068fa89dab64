/*
 * Wraps an HttpClient together with the moment it was created, so that its owner can tell when to
 * replace it. Also offers static JSON helpers built on Newtonsoft.Json. HttpClientManager
 * constructs the wrapper and checks IsValid on every request. The serializer helpers trace
 * failures together with the offending data and then rethrow them.
 */
using System;
using System.Net.Http;
using Torderel.Framework.Diagnostics;
using Newtonsoft.Json;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest
{
    public sealed class ExtendedHttpClient
    {
        public DateTime Instanciated { get; private set; }

        public HttpClient Client { get; private set; }

        /// <summary>
        /// Age is measured against local time; a client created at 08:00 is valid until just before
        /// 19:00, when the elapsed 11.0 hours fail the strict comparison.
        /// </summary>
        public bool IsValid => (DateTime.Now - Instanciated).TotalHours < 11;

        public ExtendedHttpClient(HttpClientManager httpClientManager, DateTime instanciated, HttpClient newHttpClient)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, httpClientManager, instanciated, newHttpClient))
            {
                // The manager is only checked, not stored; the wrapper keeps no reference back to
                // it.
                Guard.ArgumentNotNull(httpClientManager, nameof(httpClientManager));
                Guard.ArgumentNotNull(newHttpClient, nameof(newHttpClient));

                SetDflHttpClient(instanciated, newHttpClient);
            }
        }

        private void SetDflHttpClient(DateTime instanciated, HttpClient newHttpClient)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, instanciated, newHttpClient))
            {
                Guard.ArgumentNotNull(newHttpClient, nameof(newHttpClient));

                // Both values are set together, so the age checked in IsValid always belongs to
                // the client held in Client.
                Client = newHttpClient;
                Instanciated = instanciated;
            }
        }

        /// <summary>
        /// Serializes data to a JSON string.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>String.</returns>
        public static string SerializeObject(object data)
        {
            // Null yields an empty string rather than the JSON literal null.
            if (data == null)
            {
                return string.Empty;
            }

            try
            {
                return JsonConvert.SerializeObject(data);
            }
            catch (JsonSerializationException jsonEx)
            {
                Tracer.ErrorException(Namespace.TraceCategory, jsonEx);
                Tracer.Error(Namespace.TraceCategory, $"Error='Error while serializing data: {data} of Type: {data.GetType()}");
                // The bare throw keeps the original stack trace; the more specific Json exception
                // is caught first, though both branches log in the same way.
                throw;
            }
            catch (Exception e)
            {
                Tracer.ErrorException(Namespace.TraceCategory, e);
                Tracer.Error(Namespace.TraceCategory, $"Error='Error while serializing data: {data} of Type: {data.GetType()}");
                throw;
            }
        }

        /// <summary>
        /// Deserialize JSON response string.
        /// </summary>
        /// <typeparam name="T">Result type.</typeparam>
        /// <param name="content">The content.</param>
        /// <returns>Result type.</returns>
        public static T DeserializeContent<T>(string content)
            where T : class
        {
            T result;
            try
            {
                // Null content returns null, since T is constrained to a class; empty text is not
                // handled here and goes on to the deserializer.
                if (content == null)
                {
                    result = default;
                    return result;
                }

                result = (T)JsonConvert.DeserializeObject(content, typeof(T));
            }
            catch (JsonSerializationException jsonEx)
            {
                Tracer.ErrorException(Namespace.TraceCategory, jsonEx);
                Tracer.Error(Namespace.TraceCategory, $"Error='Error while deserializing' Content='{content}'of Type: {typeof(T)}");
                throw;
            }
            catch (Exception e)
            {
                Tracer.ErrorException(Namespace.TraceCategory, e);
                Tracer.Error(Namespace.TraceCategory, $"Error='Error while deserializing' Content='{content}' of Type: {typeof(T)}");
                throw;
            }

            return result;
        }
    }
}
