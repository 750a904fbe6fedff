// Stand-in for the quota web service, which can't be had: an HttpListener on 127.0.0.1 that answers
// each POST from its form fields name and idnum with the customer's amounts from customers.csv
// (name,idnum,AVRAMTB,AVRAMTA), or with result "0" and the reason.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace QuotaService
{
    public static class Program
    {
        /// <summary>Serves until the process ends; the port comes from the argument, else from HTTP_CUS_QUOTA_URL.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : new Uri(ConfigurationManager.AppSettings["HTTP_CUS_QUOTA_URL"]).Port;
            string[][] customers = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "customers.csv"), Encoding.UTF8)
                .Skip(1).Select(line => line.Split(',')).ToArray();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("quota service stand-in on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(Answer(customers, HttpUtility.ParseQueryString(body, Encoding.UTF8)).ToString());
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private static JObject Answer(string[][] customers, System.Collections.Specialized.NameValueCollection form)
        {
            string name = form["name"], idnum = form["idnum"];
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(idnum))
            {
                return new JObject { ["result"] = "0", ["infoext"] = "缺少字段 name 或 idnum" };
            }
            string[] customer = customers.FirstOrDefault(c => c[0] == name && c[1] == idnum);
            if (customer == null)
            {
                return new JObject { ["result"] = "0", ["infoext"] = "查无此客户: " + name + "/" + idnum };
            }
            return new JObject
            {
                ["result"] = "1",
                ["infoext"] = "查询成功",
                ["info"] = new JObject { ["AVRAMTB"] = customer[2], ["AVRAMTA"] = customer[3] }
            };
        }
    }
}
