using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa a Personagem recebendo hit no chão.
    /// </summary>
    public class EstadoDano01Chao : EstadoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoDano01Chao"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoDano01Chao(Personagem personagem)
            : base(
                "Dano01Chao",
                "Dano01Chao",
                personagem)
        {
        }

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // The ids here use LucyB's spelling DefenderAbaixada. They must match states
            // registered for this personagem.
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            // Physics are zeroed and the personagem is snapped to floor height, so a hit taken in
            // the air still plays out on the ground.
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);

            // EstaNoChao still holds the previous state's value at this point. It is set true only
            // at the end of this method. Landing sound and Pouso therefore play only for a hit
            // received in the air, and Arrastar plays otherwise.
            if (!this.personagem.EstaNoChao)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
            }
            else
            {
                this.telaLuta.InserirSpark(new Arrastar(this.personagem.Posicao, this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }

            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = true;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // Control returns at frame 9, before the animation ends.
            if (frameAtual == 9)
            {
                this.personagem.EstaControlavel = true;
            }

            if (this.AnimacaoChegouAoFim())
            {
                // When the animation ends, the state returns to Gingando.
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
