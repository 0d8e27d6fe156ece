using System.IO;
using System.Text;
using APP_Common.Extensions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;

namespace OfflineAPI
{
    /// <summary>
    /// Startup class for API application.
    /// </summary>
    public class Startup
    {
        #region Public Stuff
        /// <summary>
        /// Constructo for Startup class to load configuration.
        /// </summary>
        /// <param name="configuration"></param>
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        /// <summary>
        /// Holds all configuration.
        /// </summary>
        public IConfiguration Configuration { get; }

        /// <summary>
        /// Method to configure API services, authorization, cross domain access, etc.
        /// </summary>
        /// <param name="services"></param>
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMvc();
            services.AddControllers().AddNewtonsoftJson().AddXmlSerializerFormatters();

            services.AddCors(o =>
            {
                o.AddPolicy("MyPolicy", builder => { builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader(); });
            });

            services.AddAuthentication("Bearer")
                .AddJwtBearer("Bearer", options =>
                {
                    options.RequireHttpsMetadata = false;
                    options.SaveToken = true;
                    options.TokenValidationParameters = new TokenValidationParameters
                    {
                        ValidateIssuer = true,
                        ValidateAudience = true,
                        ValidAudience = "OfflineAPIAudience",
                        ValidIssuer = "OfflineAPI",
                        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Configuration["JwtSigningKey"]))
                    };
                });
        }
        /// <summary>
        /// Configure method to setup logger, log, other configuration etc.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="env"></param>
        /// <param name="loggerFactory"></param>
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, ILoggerFactory loggerFactory)
        {

            APP_Common.Logger.LogSecurity.SetFileSecurity(Path.Combine(env.ContentRootPath, "sqlitedb.db"));
            APP_Common.Constants.ConnectinString = "Data Source=" + Path.Combine(env.ContentRootPath, "sqlitedb.db");
            using (APP_DAL.EFModels.DBContext db = new APP_DAL.EFModels.DBContext())
            {
                db.Database.EnsureCreated();
            }

            string videologpath = Path.Combine(env.ContentRootPath, "VideoLogs");

            if(!Directory.Exists(videologpath))            
            {
                Directory.CreateDirectory(videologpath);
            }
            APP_Common.Constants.VideoLogPath = Path.Combine(env.ContentRootPath, "VideoLogs");

            APP_Common.Constants.AllowedStorageMB = System.Convert.ToString(Configuration["AllowedStorageMB"]);
            APP_Common.Constants.AllowedDays = System.Convert.ToString(Configuration["AllowedDays"]);



            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            string dirPath = Path.Combine(env.ContentRootPath, "Log");
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            string LogPath = Path.Combine("Log", "ErrorLog.txt");
            LogPath = Path.Combine(env.ContentRootPath, LogPath);
            loggerFactory.AddLog4Net(APP_Common.Appenders.Configuration.CreateRollingFileAppender(LogPath));

            app.UseRouting();
            app.UseCors("MyPolicy");
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
            });


            app.UseDefaultFiles();
            app.UseStaticFiles();
            #endregion
        }
        public static void SetDirectorySecurity(string directoryPath)
        {
            try
            {
                DirectoryInfo fSecurity = new DirectoryInfo(directoryPath);
                var dSecurity = fSecurity.GetAccessControl();
                dSecurity.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

                var users = dSecurity.GetAccessRules(includeExplicit: true,
                                                    includeInherited: true,
                                                    typeof(System.Security.Principal.NTAccount));
                foreach (System.Security.AccessControl.FileSystemAccessRule user in users)
                {
                    dSecurity.RemoveAccessRule(user);
                }

                //add user
                dSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                                                                                        "SYSTEM",
                                                                                        System.Security.AccessControl.FileSystemRights.FullControl,
                                                                                        System.Security.AccessControl.AccessControlType.Allow));
                //set new security
                new DirectoryInfo(directoryPath).SetAccessControl(dSecurity);
            }
            catch (System.Exception ex)
            {

            }
        }
        static private string readTextFile(string textFile)
        {
            var sources = "";
            try
            {
                sources = File.ReadAllText(textFile);

            }
            catch (System.Exception ex)
            {

            }
            return sources;
        }
    }
}
