using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar preparando o Dash para frente.
    /// </summary>
    public class EstadoPreparandoDashFrente : EstadoPersonagem
    {
        /// <summary>
        /// Written only at frame 4 and never reset on entry. Frame 5 reads whatever value it holds
        /// then.
        /// </summary>
        private bool longo;

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoPreparandoDashFrente"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoPreparandoDashFrente(Personagem personagem)
            : base(
                "PreparandoDashFrente",
                "DashFrente00",
                personagem)
        {
        }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // Holding forward at frame 4 picks CorrendoFrente. Anything else picks
            // DashFrenteCurto. The switch happens at frame 5.
            if (frameAtual == 4)
            {
                this.longo = this.GetDirecionalHorizontalSegurado() == EstadoPersonagem.DirecionalSegurado.Frente;
            }

            if (frameAtual != 5)
            {
                return;
            }

            this.personagem.ControladorEstados.TrocarEstado(this.longo ? "CorrendoFrente" : "DashFrenteCurto", 1);
        }
    }
}
